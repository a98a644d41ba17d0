// Stand-in for the React behaviour-tree package: ReactAsset, a tree kept as an asset, and its format.
//
// A ReactAsset is a JSON asset under Resources, in the engine's asset format; the tree is its "children", the
// nodes the Root runs in order. Each node is an object naming its class by full type name in "$type" (found in
// any loaded assembly), with its fields ([ReactVar] fields and other public ones) by name, and, for a node with
// children (a BranchNode), its own "children":
//   {"$type": "React.ReactAsset",
//    "soundBanks": [{"$asset": "Resources/path/of/a/SoundBank"}],
//    "children": [
//      {"$type": "React.Sequence", "children": [
//        {"$type": "React.Function_Blackboard_AddNumber", "v_name": "hits", "value": 1},
//        {"$type": "React.Wait", "seconds": 0.5}]}]}
// The nodes here: React.Sequence, Selector, Parallel ("policy"), Repeat ("count"), Inverter, Wait ("seconds"),
// JumpPoint ("name"); the game's generated nodes are leaves.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace React
{
    /// <summary>
    /// A behaviour tree as an asset. The loaded nodes are a template: each Reactor runs its own Clone.
    /// </summary>
    public class ReactAsset : ScriptableObject
    {
        public SoundBank[] soundBanks = new SoundBank[0];

        /// <summary>
        /// The nodes the Root runs, in order.
        /// </summary>
        public List<BaseNode> children = new List<BaseNode>();

        /// <summary>
        /// A new Root over new copies of the asset's nodes, their fields copied.
        /// </summary>
        public Root Clone()
        {
            Root root = new Root();
            root.children = children.ConvertAll(CloneNode);
            return root;
        }

        private static BaseNode CloneNode(BaseNode node)
        {
            BaseNode copy = (BaseNode)Activator.CreateInstance(node.GetType(), true);
            for (Type type = node.GetType(); type != typeof(object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = field.IsPublic || field.IsDefined(typeof(SerializeField), false);
                    if (serialized && !field.IsNotSerialized && !field.IsInitOnly)
                    {
                        field.SetValue(copy, field.GetValue(node));
                    }
                }
            }
            BranchNode branch = copy as BranchNode;
            if (branch != null)
            {
                branch.children = branch.children.ConvertAll(CloneNode);
            }
            return copy;
        }
    }
}
