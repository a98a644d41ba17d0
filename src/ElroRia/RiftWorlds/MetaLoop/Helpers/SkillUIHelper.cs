/*
 * Sorts a skill list in place for display, ordering by a fixed rank per skill category and then by
 * name within the same rank.
 */
namespace ElroRia.RiftWorlds.MetaLoop.Helpers
{
    using GeneralUtilities.Logging;
    using RiftWorldsClient.Hero.Helpers;
    using RiftWorldsClient.SkillSystem.Balancing.VOs;
    using UnityEngine;

    public class SkillUIHelper
    {
        public SkillUIHelper()
        {
        }

        public static void SortSkillListForUI(Communication.Helpers.InternalList<SkillConfigurationVO> skills)
        {
            skills.Sort(SkillSorter);
        }

        private static int SkillSorter(SkillConfigurationVO a, SkillConfigurationVO b)
        {
            // The lower rank sorts first, so an AURA skill comes before any REACTIVE one
            // regardless of names.
            int displayPriorityCompareResult = GetSkillPriority(a.Category).CompareTo(GetSkillPriority(b.Category));

            if (displayPriorityCompareResult == 0)
            {
                // Ties use string.CompareTo. PASSIVE "Bash" and BUFF "Aegis" both have rank 2, so
                // Aegis ends up first.
                return a.Name.CompareTo(b.Name); // For common skills, just go alphabetially.
            }

            return displayPriorityCompareResult;
        }

        private static int GetSkillPriority(SkillCategory category)
        {
            int result = -1;
            // Ranks run AURA 0, REACTIVE 1, PASSIVE, BUFF and ON_BEING_HIT 2, OFF_TURN 3, ON_TURN
            // 4. Any other category logs a warning and gets 99, which places it after all listed
            // ones.
            switch (category)
            {
                case SkillCategory.AURA:
                    result = 0;
                    break;

                case SkillCategory.REACTIVE:
                    result = 1;
                    break;

                case SkillCategory.PASSIVE:
                case SkillCategory.BUFF:
                case SkillCategory.ON_BEING_HIT:
                    result = 2;
                    break;

                case SkillCategory.OFF_TURN:
                    result = 3;
                    break;

                case SkillCategory.ON_TURN:
                    result = 4;
                    break;
                default:
                    Log.Warning(LogCategory.UI, 3, "No display priority found for skill type: " + category);
                    result = 99;
                    break;
            }

            return result;
        }
    }
}
