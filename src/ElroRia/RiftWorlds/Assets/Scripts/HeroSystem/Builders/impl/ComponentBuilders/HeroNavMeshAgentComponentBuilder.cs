/*
 * Gives a hero both a NavMeshAgent and a NavMeshObstacle and sizes both with the hero's agent
 * radius, so its moving footprint and its obstacle footprint match.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Extensions;
using ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.api;
using ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.impl.ComponentBuilders
{
    public class HeroNavMeshAgentComponentBuilder : IHeroEntityComponentBuilder
	{
        public void BuildComponent(HeroEntityConstructionVO constructionVo)
        {
            // One radius sets both components; changing it in one place changes both.
            float agentRadius = constructionVo.Hero.AgentRadius;

            AddNavMeshAgent(agentRadius, constructionVo.HeroGameObject);
            AddNavMeshObstacle(agentRadius, constructionVo.HeroGameObject);
        }

        private void AddNavMeshObstacle(float radius, GameObject heroGameObject)
        {
            NavMeshObstacle navmeshObstacle = heroGameObject.RequireComponent<NavMeshObstacle>();
            navmeshObstacle.radius = radius;
        }

        private void AddNavMeshAgent(float radius, GameObject heroGameObject)
        {
            NavMeshAgent navMeshAgent = heroGameObject.RequireComponent<NavMeshAgent>();
            navMeshAgent.radius = radius;
        }
    }
}
