using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;
using React;
using System.Reflection;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers
{
    public static class ReactBalancingHelper
    {

        /// <summary>
        /// Applies the balancing data of a skill level to all balancing users of the reactor.
        /// </summary>
        /// <param name="reactor">The reactor the balancing data is applied to.</param>
        /// <param name="reactVo">Data for the reacttree</param>
        /// <param name="level">The level of the skill.</param>
        public static void ApplyBalancingData(Reactor reactor, ReactVO reactVo, int level)
        {
            // Throws before anything is changed, so the skill level is set only when a tree
            // exists.
            if (reactor.Root == null)
            {
                throw new System.Exception(string.Format("[ReactBalancingHelper] The reactor of the gameObject {0} has no tree!", reactor.name));
            }
            // The level is set first so that every GetBalancing call below returns data for this
            // level.
            reactVo.SetSkillLevel(level);
            //Apply balancing data to components in the tree
            foreach (BaseNode node in reactor.Root.AllDescendants())
            {
                if (node is IBalancingUser)
                {
                    ApplyBalancingToComponent(
                        node as IBalancingUser, reactVo);
                }
            }

            //Apply balancing data to components on the gameObject the reackt tre is placed on
            foreach (IBalancingUser balUser in reactor.gameObject.GetComponents<IBalancingUser>())
            {
                ApplyBalancingToComponent(balUser, reactVo);
            }
        }

        /// <summary>
        /// Uses reflection. For every closed IBalancingUser&lt;T&gt; a type implements, it fetches
        /// the balancing for T. A type with IBalancingUser&lt;A&gt; and IBalancingUser&lt;B&gt; is
        /// fed twice, once per type.
        /// </summary>
        private static void ApplyBalancingToComponent(IBalancingUser balancingUser, ReactVO reactData)
        {

            System.Type type = balancingUser.GetType();

            foreach (var iFace in type.GetInterfaces())
            {
                // Comparing the generic definition picks out only the IBalancingUser<> interfaces,
                // skipping other generic interfaces.
                if (iFace.IsGenericType && typeof(IBalancingUser<>).IsAssignableFrom(iFace.GetGenericTypeDefinition()))
                {

                    InterfaceMapping iMap = type.GetInterfaceMap(iFace);
                    var balType = iFace.GetGenericArguments()[0];
                    ISkillBalancing balancing = reactData.GetBalancing(balType);

                    // Get the generic method and invoke it 
                    for (int i = 0; i < iMap.InterfaceMethods.Length; i++)
                    {
                        MethodInfo targetMethod = iMap.TargetMethods[i];
                        // Every method of the mapped interface is invoked with the single
                        // balancing object. Each method must therefore take exactly one parameter
                        // that accepts it, or Invoke throws.
                        targetMethod.Invoke(balancingUser, new ISkillBalancing[] { balancing });
                    }
                }
            }
        }
    }
}
