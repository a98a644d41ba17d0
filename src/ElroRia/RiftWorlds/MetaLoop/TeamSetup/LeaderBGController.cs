/*
 * Switches a leader background between a gold and a silver version: gold when a leader skill is
 * available, silver otherwise, so exactly one of the two is visible after each call.
 */
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.TeamSetup
{
    public class LeaderBGController : MonoBehaviour
    {
        [SerializeField]
        private GameObject gold;
        [SerializeField]
        private GameObject silver;

        public void LeaderSkillAvailable(bool hasLeaderSkill)
        {
            if(hasLeaderSkill)
            {
                gold.gameObject.SetActive(true);
                silver.gameObject.SetActive(false);
            }
            else
            {
                gold.gameObject.SetActive(false);
                silver.gameObject.SetActive(true);
            }
        }
    }
}
