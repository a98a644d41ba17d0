/*
 * Stores trigger collections in two static dictionaries keyed by integer id, one for heroes and
 * one for skills, shared by every caller in the process. Setters overwrite whatever was stored for
 * the id, and getters look the id up, logging a battle error and returning null when nothing was
 * stored. Collections must therefore be set before they are read, or callers receive null and have
 * to handle it.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Data;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers
{
    public static class TriggerCollectionDataStore
    {
        private static Dictionary<int, TriggerCollection> heroTriggers = new Dictionary<int, TriggerCollection>();
        private static Dictionary<int, TriggerCollection> skillTriggers = new Dictionary<int, TriggerCollection>();

        public static void SetHeroCollection(int heroId, TriggerCollection collection)
        {
	        // The indexer replaces an existing entry instead of throwing on a duplicate id, so the
	        // last call for an id wins.
	        heroTriggers[heroId] = collection;
        }
        
        public static void SetSkillCollection(int skillId, TriggerCollection collection)
        {
	        skillTriggers[skillId] = collection;
        }

        public static TriggerCollection GetHeroTriggers(int heroId)
        {
	        TriggerCollection collection;

	        // On a miss TryGetValue leaves collection null, and that null is returned after the
	        // error is logged.
	        if (!heroTriggers.TryGetValue(heroId, out collection))
	        {
		        Log.Error(LogCategory.BATTLE, LogSeverityDetail.ADVANCED, "No triggers loaded for hero with id: " + heroId);
	        }
	        return collection;
        }

        public static TriggerCollection GetSkillTriggers(int skillId)
        {
	        TriggerCollection collection;

	        if (!skillTriggers.TryGetValue(skillId, out collection))
	        {
		        Log.Error(LogCategory.BATTLE, LogSeverityDetail.ADVANCED, "No triggers loaded for skill with id: " + skillId);
	        }
	        return collection;
        }
    }
}
