// Stand-in for the game server: answers the client's requests from the players' state.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace RiftWorldsServer
{
    /// <summary>
    /// Answers one request of a session: "versionCheck", then "login", then "playerData" and the requests
    /// of the player's screens ("events", "commitTeams", "heroFavorite", "heroUpgrade", "runeEquip",
    /// "runeUnequip", "runeSell", "runePowerup", "runesSeen", "currencies", the shop's, the in-game store's, the payment
    /// module's, "redeemHeroTicket", the inbox's and the chests', "questLog", "collectQuestReward",
    /// "primePopupDisplayed", "gameRated", "ratingPostponed", "tutorialStep", "tutorialFinished",
    /// "startPvEBattle", "endPvEBattle", "pvpMatchmaking", "endPvPBattle", "pvpLeaderboard", "pvpRecord"). A
    /// request that changes the player's state saves it. Each returns the answer's data, or throws
    /// RequestRefusedException with the error to send back.
    /// </summary>
    public class RequestHandler
    {
        private readonly PlayerStore store;
        private readonly HeroRequests heroRequests;
        private readonly RuneRequests runeRequests;
        private readonly ShopRequests shopRequests;
        private readonly PaymentRequests paymentRequests;
        private readonly GachaRequests gachaRequests;
        private readonly InboxRequests inboxRequests;
        private readonly QuestRequests questRequests;
        private readonly PvERequests pveRequests;
        private readonly PvPRequests pvpRequests;

        public RequestHandler(PlayerStore store, GameBalancing balancing)
        {
            this.store = store;
            Random random = new Random();
            heroRequests = new HeroRequests(balancing);
            runeRequests = new RuneRequests(balancing);
            shopRequests = new ShopRequests(balancing, random);
            paymentRequests = new PaymentRequests(balancing);
            gachaRequests = new GachaRequests(balancing, random);
            inboxRequests = new InboxRequests(balancing, random);
            questRequests = new QuestRequests(balancing, random);
            ChestRequests = new ChestRequests(balancing, random);
            EventRequests = new EventRequests(store, balancing);
            pveRequests = new PvERequests(balancing, heroRequests, EventRequests, random);
            pvpRequests = new PvPRequests(store, balancing, ChestRequests, EventRequests, random);
        }

        /// <summary>
        /// The point events' rules, which a battle's result also goes through (AddPoints).
        /// </summary>
        public EventRequests EventRequests { get; private set; }

        /// <summary>
        /// The chests' rules; a battle's result gives the chest it won through ChestRequests.AddChest.
        /// </summary>
        public ChestRequests ChestRequests { get; private set; }

        public object Handle(ClientSession session, string type, JsonElement data)
        {
            switch (type)
            {
                case "versionCheck":
                    return CheckVersion(session, data);
                case "login":
                    return Login(session, data);
                case "playerData":
                    return GetPlayerData(session);
                case "events":
                    return GetEvents(session, data);
                case "commitTeams":
                    return Change(session, type, player => heroRequests.CommitTeams(player, data));
                case "heroFavorite":
                    return Change(session, type, player => heroRequests.SetFavorite(player, data));
                case "heroUpgrade":
                    return Change(session, type, player => heroRequests.Upgrade(player, data));
                case "runeEquip":
                    return Change(session, type, player => runeRequests.Equip(player, data));
                case "runeUnequip":
                    return Change(session, type, player => runeRequests.Unequip(player, data));
                case "runeSell":
                    return Change(session, type, player => runeRequests.Sell(player, data));
                case "runePowerup":
                    return Change(session, type, player => runeRequests.PowerUp(player, data));
                case "runesSeen":
                    return Change(session, type, player => runeRequests.Seen(player, data));
                case "currencies":
                    return Read(session, type, player => player.Currencies);
                case "buyShopPackage":
                    return Change(session, type, player => shopRequests.BuyPackage(player, data));
                case "inGameStore":
                    return Change(session, type, player => shopRequests.GetStore(player));
                case "buyInGameStoreItem":
                    return Change(session, type, player => shopRequests.BuyStoreItem(player, data));
                case "unlockInGameStoreSlot":
                    return Change(session, type, player => shopRequests.UnlockStoreSlot(player, data));
                case "refreshInGameStore":
                    return Change(session, type, player => shopRequests.RefreshStore(player));
                case PaymentRequests.PackageList:
                    return Read(session, type, player => paymentRequests.GetPackages(player, Now()));
                case PaymentRequests.ValidatePurchase:
                    return Change(session, type, player => paymentRequests.Validate(player, data, Now()));
                case "redeemHeroTicket":
                    return Change(session, type, player => gachaRequests.RedeemTicket(player, data));
                case "inbox":
                    return Change(session, type, player => inboxRequests.GetInbox(player, Now()));
                case "collectInboxReward":
                    return Change(session, type, player => inboxRequests.Collect(player, data, Now()));
                case "collectAllInboxRewards":
                    return Change(session, type, player => inboxRequests.CollectAll(player, data, Now()));
                case "chests":
                    return Change(session, type, player => ChestRequests.GetChests(player, Now()));
                case "unlockChest":
                    return Change(session, type, player => ChestRequests.Unlock(player, data, Now()));
                case "collectChest":
                    return Change(session, type, player => ChestRequests.Collect(player, data, Now()));
                case "collectFreeChest":
                    return Change(session, type, player => ChestRequests.CollectFree(player, Now()));
                case "collectCrownChest":
                    return Change(session, type, player => ChestRequests.CollectCrown(player, Now()));
                case "questLog":
                    return Read(session, type, player => questRequests.GetLog(player, data));
                case "collectQuestReward":
                    return Change(session, type, player => questRequests.Collect(player, data));
                case "primePopupDisplayed":
                    return Change(session, type, player => EventRequests.SetPrimePopupDisplayed(player, data));
                case "gameRated":
                    return Change(session, type, player => EventRequests.SetGameRated(player));
                case "tutorialStep":
                    return Change(session, type, player => TutorialRequests.SetStep(player, data));
                case "tutorialFinished":
                    return Change(session, type, player => TutorialRequests.SetFinished(player));
                case "ratingPostponed":
                    return Change(session, type, player => EventRequests.PostponeRating(player, Now()));
                case "startPvEBattle":
                    return Change(session, type, player => pveRequests.StartBattle(player, data, Now()));
                case "endPvEBattle":
                    return Change(session, type, player => pveRequests.EndBattle(player, data, Now()));
                case "pvpMatchmaking":
                    return Change(session, type, pvpRequests.FindOpponent);
                case "endPvPBattle":
                    return Change(session, type, player => pvpRequests.EndMatch(player, data, Now()));
                case "pvpLeaderboard":
                    return Read(session, type, player => pvpRequests.GetLeaderboard(player, data, Now()));
                case "pvpRecord":
                    return Read(session, type, player => pvpRequests.GetRecord(data));
                default:
                    throw new RequestRefusedException("unknown request type " + type);
            }
        }

        /// <summary>
        /// Passes a client whose version name is at least the minimum and whose network id is the
        /// server's; the answer carries the server's balancing version either way.
        /// </summary>
        private object CheckVersion(ClientSession session, JsonElement data)
        {
            VersionRequirement requirement = store.Version;
            string versionName = GetString(data, "versionName");
            int networkId = GetInt(data, "networkId");

            string reason = null;
            Version clientVersion;
            if (!System.Version.TryParse(versionName, out clientVersion))
            {
                reason = "unreadable version name " + versionName;
            }
            else if (clientVersion < System.Version.Parse(requirement.MinimumVersion))
            {
                reason = "version " + versionName + " is older than " + requirement.MinimumVersion;
            }
            else if (networkId != requirement.NetworkId)
            {
                reason = "network id " + networkId + " is not the server's " + requirement.NetworkId;
            }

            session.VersionChecked = reason == null;

            Dictionary<string, object> answer = new Dictionary<string, object>
            {
                { "passed", reason == null },
                { "serverBalancingVersion", requirement.BalancingVersion }
            };
            if (reason != null)
            {
                answer["reason"] = reason;
            }
            return answer;
        }

        /// <summary>
        /// Signs the session in to the device's player, made from the new-player state on its first
        /// login.
        /// </summary>
        private object Login(ClientSession session, JsonElement data)
        {
            if (!session.VersionChecked)
            {
                throw new RequestRefusedException("login before a passed version check");
            }

            string deviceId = GetString(data, "deviceId");
            if (deviceId.Length == 0)
            {
                throw new RequestRefusedException("login without a device id");
            }

            bool created;
            PlayerRecord player = store.FindOrCreate(deviceId, out created);
            session.Player = player;

            return new Dictionary<string, object>
            {
                { "accountId", player.Id },
                { "authService", "Device" },
                { "created", created }
            };
        }

        /// <summary>
        /// The signed-in player's profile, currencies, notification badge counts, heroes, teams, runes, quests,
        /// inbox, chests, in-game store news, prime offers, rating, tutorial progress, PvE progress, today's
        /// dungeon and the PvP rank.
        /// </summary>
        private object GetPlayerData(ClientSession session)
        {
            PlayerRecord player = session.Player;
            if (player == null)
            {
                throw new RequestRefusedException("player data before login");
            }

            lock (store.SyncRoot)
            {
                PlayerProfile profile = player.Profile;
                Dictionary<string, object> answer = new Dictionary<string, object>
                {
                    {
                        "profile", new Dictionary<string, object>
                        {
                            { "id", player.Id },
                            { "name", profile.Name },
                            { "level", profile.Level },
                            { "xp", profile.Xp },
                            { "tutorialFinished", profile.TutorialFinished }
                        }
                    },
                    { "currencies", new Dictionary<string, int>(player.Currencies ?? new Dictionary<string, int>()) }
                };
                if (player.NotificationTags != null)
                {
                    answer["notificationTags"] = new Dictionary<string, int>(player.NotificationTags);
                }
                answer["heroes"] = player.Heroes ?? new List<HeroRecord>();
                answer["teams"] = player.Teams ?? new List<TeamRecord>();
                answer["runes"] = player.Runes ?? new List<RuneRecord>();
                answer["tickets"] = ShopRequests.Tickets(player);
                answer["quests"] = QuestRequests.Quests(player);
                answer["inbox"] = InboxRequests.Inbox(player, Now());
                answer["chests"] = ChestRequests.Chests(player, Now());
                answer["inGameStore"] = new Dictionary<string, object> { { "newItemsAvailable", ShopRequests.HasNewItems(player) } };
                answer["primeDay"] = player.PrimeDay;
                answer["primeTime"] = player.PrimeTime;
                answer["rating"] = player.Rating ?? new RatingRecord();
                answer["tutorial"] = player.Tutorial ?? new TutorialRecord();
                answer["pveProgress"] = pveRequests.GetProgress(player);
                answer["dungeon"] = pveRequests.GetDungeon(DateTimeOffset.UtcNow.ToUnixTimeSeconds());
                answer["pvpRank"] = pvpRequests.GetRank(player);
                return answer;
            }
        }

        /// <summary>
        /// The events of a kind that run now, with the player's tiers and the leaderboards.
        /// </summary>
        private object GetEvents(ClientSession session, JsonElement data)
        {
            if (session.Player == null)
            {
                throw new RequestRefusedException("events before login");
            }

            string type = GetString(data, "type");
            lock (store.SyncRoot)
            {
                return EventRequests.GetEvents(session.Player, type, Now());
            }
        }

        /// <summary>
        /// Applies a change to the signed-in player's state and saves it; a refused change leaves the
        /// state as it was. When the change counted the player's quests, the quests are pushed to the
        /// client ("quests", as the quest log answers).
        /// </summary>
        private object Change(ClientSession session, string type, Func<PlayerRecord, object> change)
        {
            if (session.Player == null)
            {
                throw new RequestRefusedException(type + " before login");
            }
            lock (store.SyncRoot)
            {
                string quests = JsonSerializer.Serialize(QuestRequests.Quests(session.Player));
                object answer = change(session.Player);
                store.Save();
                List<QuestRecord> counted = QuestRequests.Quests(session.Player);
                if (JsonSerializer.Serialize(counted) != quests)
                {
                    session.Push("quests", new Dictionary<string, object> { { "quests", counted } });
                }
                return answer;
            }
        }

        /// <summary>
        /// Answers from the signed-in player's state without changing it.
        /// </summary>
        private object Read(ClientSession session, string type, Func<PlayerRecord, object> read)
        {
            if (session.Player == null)
            {
                throw new RequestRefusedException(type + " before login");
            }
            lock (store.SyncRoot)
            {
                return read(session.Player);
            }
        }

        /// <summary>
        /// A section of the player's state as it stands, or its empty form when the player has none.
        /// </summary>
        private static JsonElement Section(PlayerRecord player, string name, string empty)
        {
            JsonElement section;
            if (player.Sections != null && player.Sections.TryGetValue(name, out section))
            {
                return section;
            }
            return JsonDocument.Parse(empty).RootElement.Clone();
        }

        private static long Now()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        private static string GetString(JsonElement data, string name)
        {
            JsonElement field;
            if (data.ValueKind != JsonValueKind.Object || !data.TryGetProperty(name, out field) || field.ValueKind != JsonValueKind.String)
            {
                throw new RequestRefusedException("missing text field " + name);
            }
            return field.GetString();
        }

        private static int GetInt(JsonElement data, string name)
        {
            JsonElement field;
            int value;
            if (data.ValueKind != JsonValueKind.Object || !data.TryGetProperty(name, out field)
                || field.ValueKind != JsonValueKind.Number || !field.TryGetInt32(out value))
            {
                throw new RequestRefusedException("missing number field " + name);
            }
            return value;
        }
    }
}
