/*
 * Saves the id of the team last chosen on the battle setup screen. The state counts as valid only
 * while TeamService still returns a current player team for that id.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.BattleSetup
{
	public class BattleSetupRuntimeState : BaseRuntimeState
	{
		public int LastPlayedTeam { get; private set; }

		public BattleSetupRuntimeState(int lastPlayedTeam)
		{
			LastPlayedTeam = lastPlayedTeam;
		}

		public override bool IsValid()
		{
			TeamService teamService = ServiceRegistry.Get<TeamService>();
			if (teamService.GetCurrentPlayerTeam(LastPlayedTeam) == null)
			{
				return false;
			}
	
			return true;
		}
	}
}
