/*
 * Skill editor battlefield that publishes itself through a static Instance set in Awake, so the
 * scene that wakes last wins. It exposes its three serialized spawn transforms as RVector3 world
 * positions.
 */
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.GeneralUtilities.MathHelper;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Tools.SkillEditor.Scripts
{
    public class SkillEditorBattlefieldScene : BattleFieldScene
    {
        public static SkillEditorBattlefieldScene Instance;

        [SerializeField] private Transform attackerSpawnPoint;
        [SerializeField] private Transform targetSpawnPoint;
        [SerializeField] private Transform allySpawnPoint;

        /// <summary>
        /// Each read converts the current world position, so a moved spawn transform is seen on the
        /// next read.
        /// </summary>
        public RVector3 AttackerSpawnPoint { get { return attackerSpawnPoint.position.ToRVector3(); } }
        public RVector3 TargetSpawnPoint { get { return targetSpawnPoint.position.ToRVector3(); } }
        public RVector3 AllySpawnPoint { get { return allySpawnPoint.position.ToRVector3(); } }

        private void Awake()
        {
            Instance = this;
        }
    }
}
