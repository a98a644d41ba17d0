/*
 * Stats panel for one leaderboard entry in a point event. It shows the leader hero, name, rank and
 * points. For the current player in a running event it also shows the points left to the next
 * progress reward. Each value is wrapped by formatStatString into a localized stat line.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.DropPhase;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Localization;
using ElroRia.RiftWorlds.RiftWorldsClient.Localization.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.VOs;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.MetaLoop.PointEvent
{
    public class PointEventStatsArea : BaseUI
    {
        private PlayerHeroButton heroCell;
        private BaseLabel playerNameLabel;
        private BaseLabel rankLabel;
        private BaseLabel pointsLabel;
        private BaseLabel nextRewardLabel;

        protected override void Awake()
        {
            base.Awake();
            heroCell = GetUIComponent<PlayerHeroButton>("HeroCell");
            playerNameLabel = GetUIComponent<BaseLabel>("PlayerNameLabel");
            rankLabel = GetUIComponent<BaseLabel>("RankLabel");
            pointsLabel = GetUIComponent<BaseLabel>("PointsLabel");
            nextRewardLabel = GetUIComponent<BaseLabel>("NextRewardLabel");
        }

        /// <summary>
        /// rank may be the current player or another entry. currentPlayer false hides the
        /// next-reward line whatever the event status.
        /// </summary>
        public void UpdateView(int eventId, ILeaderboardItem rank, bool currentPlayer = true)
        {
            EventService eventService = ServiceRegistry.Get<EventService>();
            bool eventFinished =
                eventService.GetEventStatus(Com.Elroria.Riftworlds.Protobuf.Data.Gamedata.GameEventTypes
                    .POINT_BASED_EVENT, eventId) ==
                RiftWorldsClient.PointEvent.Enums.EventStatuses.EVENT_STATUS_FINISHED;

            // Used when the entry has no positive leader hero config id, so the hero cell always
            // gets an id.
            int heroConfigId = 15001;
            if (rank.LeaderHeroConfigId > 0)
            {
                heroConfigId = rank.LeaderHeroConfigId;
            }

            heroCell.UpdateViewWithConfigID(heroConfigId);
            playerNameLabel.SetLabel(rank.Name);
            // A negative rank shows a dash instead of a number, and rank 0 or above shows as is.
            string rankText = "-";
            if (rank.Rank > -1)
            {
                rankText = rank.Rank.ToString();
            }

            rankLabel.SetLabel(formatStatString("pointevent_stats_rank", rankText));
            pointsLabel.SetLabel(formatStatString("pointevent_stats_points_gathered",
                global::Core.Localization.Localize.Text("pointevent_points", rank.Amount.ToString())));
            // Visibility is set before the branch so the line is hidden for other players and
            // finished events.
            nextRewardLabel.SetVisible(currentPlayer && !eventFinished);
            if (currentPlayer && !eventFinished)
            {
                int pointsToNextRewardTier = eventService.GetPointsToNextProgressReward(
                    Com.Elroria.Riftworlds.Protobuf.Data.Gamedata.GameEventTypes.POINT_BASED_EVENT, eventId);
                // A negative result from the service hides the line again. Zero or more shows that
                // many points.
                if (pointsToNextRewardTier > -1)
                {
                    nextRewardLabel.SetLabel(formatStatString("pointevent_stats_next_reward",
                        global::Core.Localization.Localize.Text("pointevent_points", pointsToNextRewardTier)));
                }
                else
                {
                    nextRewardLabel.SetVisible(false);
                }
            }
        }

        /// <summary>
        /// Wraps the value in a rich-text color tag and passes it as the argument of textId.
        /// </summary>
        private LocalizableText formatStatString(string textId, string value)
        {
            return new LocalizableText(textId, "<color=#67fdff>" + value + "</color>");
        }
    }
}
