using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using Core.Net;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.RiftWorldsClient.Account.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Account.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Account.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Account.VOs;
using Com.Elroria.Riftworlds.Protobuf.Data.Pve;
using Com.Elroria.Riftworlds.Protobuf.Data.Quests;
using ElroRia.RiftWorlds.RiftWorldsClient.Application;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Dungeon.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Gacha.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Gacha.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Balancing;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Models;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Entity.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Entity.impl;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.RewardInbox.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.RewardInbox.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Rating.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Initialization.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Network.External;
using ElroRia.RiftWorlds.RiftWorldsClient.NotificationTags.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.NotificationTags.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Version.External;
using ElroRia.RiftWorlds.RiftWorldsClient.Version.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.VersionCheck.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Network.Services
{
    /// <summary>
    /// The game's client of its server. The start runs its steps in turn, each on the signal of the
    /// one before: Connect, CheckVersion (VersionCheckPassedSignal), Login (LoginSuccessfulSignal) and
    /// LoadPlayerData (OnInitializationSequenceCompleteSignal). A step the server refuses logs an error
    /// and raises nothing. Creating the service (on the frame loop's thread) also creates the client's
    /// persistent ApplicationEventsListener.
    /// </summary>
    public class RiftWorldsClientService
    {
        /// <summary>
        /// The file under Application.persistentDataPath that keeps this install's device id.
        /// </summary>
        public const string DeviceIdFileName = "device_id.txt";

        /// <summary>
        /// How the server's data reads into the client's VOs: camelCase names onto their fields and
        /// properties, enums by name.
        /// </summary>
        private static readonly JsonSerializerOptions ReadOptions = new JsonSerializerOptions
        {
            PropertyNameCaseInsensitive = true,
            IncludeFields = true,
            Converters = { new JsonStringEnumConverter() }
        };

        private readonly SocketService socketService = new SocketService();

        public RiftWorldsClientService()
        {
            ApplicationEventsListener.Create();
        }

        public ISocketService SocketService
        {
            get { return socketService; }
        }

        /// <summary>
        /// Connects to the address IServerEndpointProvider gives; the callback runs once connected.
        /// A failed connection logs an error.
        /// </summary>
        public void Connect(Action onConnected)
        {
            KeyValuePair<string, int> address = ExternalDependenciesRegistry.Get<IServerEndpointProvider>().GetGameAddress();
            socketService.Connect(address.Key, address.Value, connected =>
            {
                if (connected)
                {
                    Log.Info(LogCategory.Client, "Connected to the game server at " + address.Key + ":" + address.Value);
                    if (onConnected != null)
                    {
                        onConnected();
                    }
                }
            });
        }

        /// <summary>
        /// Sends the client's version (IVersionInformationProvider); when the server accepts it,
        /// VersionInfoModel holds the client's and the server's versions and VersionCheckPassedSignal
        /// is raised.
        /// </summary>
        public void CheckVersion()
        {
            IVersionInformationProvider versionInformation = ExternalDependenciesRegistry.Get<IVersionInformationProvider>();
            VersionInfoModel versionModel = ModelRegistry.Get<VersionInfoModel>();
            versionModel.VersionName = versionInformation.GetVersionName();
            versionModel.ClientBalancingVersion = versionInformation.GetContentVersion();

            Dictionary<string, object> request = new Dictionary<string, object>
            {
                { "versionName", versionModel.VersionName },
                { "versionDate", versionInformation.GetVersionDate() },
                { "networkId", versionInformation.GetNetworkId() },
                { "contentVersion", versionModel.ClientBalancingVersion }
            };

            Request("versionCheck", request, answer =>
            {
                versionModel.ServerBalancingVersion = answer.GetProperty("serverBalancingVersion").GetInt32();
                if (!answer.GetProperty("passed").GetBoolean())
                {
                    JsonElement reason;
                    Log.Error(LogCategory.Client, "The server refused client version " + versionModel.VersionName + ": "
                        + (answer.TryGetProperty("reason", out reason) ? reason.GetString() : "no reason given"));
                    return;
                }

                SignalRegistry.Get<VersionCheckPassedSignal>().Dispatch();
            });
        }

        /// <summary>
        /// Signs in with this install's device id; the server finds or creates its account, which
        /// AccountModel then holds, and LoginSuccessfulSignal is raised.
        /// </summary>
        public void Login()
        {
            Dictionary<string, object> request = new Dictionary<string, object>
            {
                { "deviceId", GetDeviceId() }
            };

            Request("login", request, answer =>
            {
                AccountVO account = new AccountVO();
                account.Id = answer.GetProperty("accountId").GetInt64();
                account.AuthServiceType = (AuthServiceTypes)Enum.Parse(typeof(AuthServiceTypes), answer.GetProperty("authService").GetString());
                ModelRegistry.Get<AccountModel>().AccountVO = account;

                SignalRegistry.Get<LoginSuccessfulSignal>().Dispatch();
            });
        }

        /// <summary>
        /// Loads the signed-in player's data into PlayerService (profile), ResourceService (currencies),
        /// NotificationTagService (badge counts) and the services LoadPlayerState names, then raises
        /// OnInitializationSequenceCompleteSignal.
        /// </summary>
        public void LoadPlayerData()
        {
            Request("playerData", null, answer =>
            {
                JsonElement profile = answer.GetProperty("profile");
                PlayerVO player = new PlayerVO();
                player.Id = profile.GetProperty("id").GetInt64();
                player.Name = profile.GetProperty("name").GetString();
                player.Level = profile.GetProperty("level").GetInt32();
                player.Xp = profile.GetProperty("xp").GetInt64();
                player.TutorialFinished = profile.GetProperty("tutorialFinished").GetBoolean();
                ServiceRegistry.Get<PlayerService>().SetCurrentPlayer(player);

                ReadCurrencies(answer.GetProperty("currencies"));

                JsonElement tags;
                if (answer.TryGetProperty("notificationTags", out tags))
                {
                    NotificationTagService tagService = ServiceRegistry.Get<NotificationTagService>();
                    foreach (JsonProperty tagValue in tags.EnumerateObject())
                    {
                        NotificationTags.Enums.Tags tag;
                        if (Enum.TryParse(tagValue.Name, out tag))
                        {
                            tagService.SetValueForTag(tag, tagValue.Value.GetInt32());
                        }
                        else
                        {
                            Log.Warning(LogCategory.Client, "Unknown notification tag " + tagValue.Name + " in the player data");
                        }
                    }
                }

                LoadPlayerState(answer);

                SignalRegistry.Get<OnInitializationSequenceCompleteSignal>().Dispatch();
            });
        }

        /// <summary>
        /// Hands the rest of the player's data to the services that keep it: heroes, their runes, teams, gacha
        /// tickets, quests, the inbox, the chests, the in-game store's news, the running prime offers, the
        /// rating's state, the tutorial progress, the PvE progress, the PvP rank and today's dungeon.
        /// </summary>
        private static void LoadPlayerState(JsonElement answer)
        {
            ServiceRegistry.Get<HeroService>().SetHeroes(Read<List<HeroVO>>(answer.GetProperty("heroes")));
            ServiceRegistry.Get<RuneService>().SetRunes(Read<List<RuneVO>>(answer.GetProperty("runes")));
            ServiceRegistry.Get<TeamService>().SetTeams(Read<List<TeamVO>>(answer.GetProperty("teams")));
            ServiceRegistry.Get<GachaService>().SetTickets(Read<List<TicketVO>>(answer.GetProperty("tickets")));
            ModelRegistry.Get<QuestModel>().SetQuests((QuestTypes[])Enum.GetValues(typeof(QuestTypes)), Read<List<QuestVO>>(answer.GetProperty("quests")));

            ServiceRegistry.Get<RewardInboxService>().SetEntries(ReadInbox(answer.GetProperty("inbox")));
            ServiceRegistry.Get<ChestService>().SetInventory(answer.GetProperty("chests"));

            ServiceRegistry.Get<InGameStoreService>().SetNewItemsAvailable(answer.GetProperty("inGameStore").GetProperty("newItemsAvailable").GetBoolean());
            ServiceRegistry.Get<PrimeDayService>().SetPrimeDayInfo(Read<PrimeDayInfoVO>(answer.GetProperty("primeDay")));
            ServiceRegistry.Get<PrimeTimeService>().SetPrimeTimeInfo(Read<PrimeTimeInfoVO>(answer.GetProperty("primeTime")));
            JsonElement rating = answer.GetProperty("rating");
            ServiceRegistry.Get<RatingConditionsService>().SetRating(rating.GetProperty("rated").GetBoolean(), rating.GetProperty("lastPostponeTime").GetInt64());
            ServiceRegistry.Get<TutorialService>().SetProgress(answer.GetProperty("tutorial"));
            ServiceRegistry.Get<PvEProgressService>().SetProgress(Read<Dictionary<int, PvEBattleProgress>>(answer.GetProperty("pveProgress")));
            ServiceRegistry.Get<PvPService>().SetRank(Read<PvPRankVO>(answer.GetProperty("pvpRank")));

            JsonElement dungeon = answer.GetProperty("dungeon");
            DungeonProgressModel dungeonModel = ModelRegistry.Get<DungeonProgressModel>();
            dungeonModel.CurrentZone = ServiceRegistry.Get<PvEWorldsService>().GetDungeonZone(dungeon.GetProperty("zoneId").GetInt32());
            dungeonModel.ExpirationTimestamp = dungeon.GetProperty("expirationTimestamp").GetInt64();
        }

        /// <summary>
        /// Hands the player's currencies, by ResourceTypes name, to ResourceService.
        /// </summary>
        public void ReadCurrencies(JsonElement currencies)
        {
            ResourceService resourceService = ServiceRegistry.Get<ResourceService>();
            foreach (JsonProperty currency in currencies.EnumerateObject())
            {
                ResourceTypes type;
                if (Enum.TryParse(currency.Name, out type))
                {
                    resourceService.SetResource(type, currency.Value.GetInt32(), 0f);
                }
                else
                {
                    Log.Warning(LogCategory.Client, "Unknown currency " + currency.Name + " from the server");
                }
            }
        }

        /// <summary>
        /// Hands what the server gave the player to the services that keep it: the player's currencies,
        /// heroes, runes and gacha tickets after the change.
        /// </summary>
        public void ReadGrantedState(JsonElement answer)
        {
            ReadCurrencies(answer.GetProperty("currencies"));
            ServiceRegistry.Get<HeroService>().SetHeroes(Read<List<HeroVO>>(answer.GetProperty("heroes")));
            ServiceRegistry.Get<RuneService>().SetRunes(Read<List<RuneVO>>(answer.GetProperty("runes")));
            ServiceRegistry.Get<GachaService>().SetTickets(Read<List<TicketVO>>(answer.GetProperty("tickets")));
            SignalRegistry.Get<RuneInventoryModifiedSignal>().Dispatch();
        }

        /// <summary>
        /// Reads the inbox's entries, each {id, sender, expirationTimestamp, rewards}.
        /// </summary>
        public static List<RewardInboxEntryVO> ReadInbox(JsonElement entries)
        {
            List<RewardInboxEntryVO> inbox = new List<RewardInboxEntryVO>();
            foreach (JsonElement entry in entries.EnumerateArray())
            {
                RewardInboxEntryVO vo = Read<RewardInboxEntryVO>(entry);
                vo.Reward = ReadReward(entry.GetProperty("rewards"));
                inbox.Add(vo);
            }
            return inbox;
        }

        /// <summary>
        /// Reads a granted reward: its parts, each {type, itemId, amount}, a rune part with its rune and a
        /// hero part with its stars.
        /// </summary>
        public static RewardVO ReadReward(JsonElement parts)
        {
            RewardVO reward = new RewardVO();
            foreach (JsonElement part in parts.EnumerateArray())
            {
                PossibleRewardConfigurationVO configuration = Read<PossibleRewardConfigurationVO>(part);
                int amount = part.GetProperty("amount").GetInt32();
                configuration.Min = amount;
                configuration.Max = amount;
                ABaseRewardEntity entity = ABaseRewardEntity.Create(configuration, amount);
                JsonElement detail;
                if (entity is RuneRewardEntity && part.TryGetProperty("rune", out detail))
                {
                    ((RuneRewardEntity)entity).Reward = Read<RuneVO>(detail);
                }
                if (entity is HeroRewardEntity && part.TryGetProperty("stars", out detail))
                {
                    ((HeroRewardEntity)entity).Reward.StarLevel = detail.GetInt32();
                }
                if (entity != null)
                {
                    reward.Rewards.Add(entity);
                }
            }
            return reward;
        }

        /// <summary>
        /// Sends a request and passes the answer's data on; an error answer is logged and passed to
        /// onRefused when given.
        /// </summary>
        public void Request(string type, object data, Action<JsonElement> onAnswer, Action<string> onRefused = null)
        {
            socketService.Send(type, data, response =>
            {
                if (response.IsError)
                {
                    Log.Error(LogCategory.Client, "The game server refused " + type + ": " + response.Error);
                    if (onRefused != null)
                    {
                        onRefused(response.Error);
                    }
                    return;
                }

                onAnswer(response.Data);
            });
        }

        /// <summary>
        /// Passes the data of the server's pushes of that type on.
        /// </summary>
        public void Listen(string type, Action<JsonElement> onPush)
        {
            socketService.Listen(type, message => onPush(message.Data));
        }

        /// <summary>
        /// Reads part of an answer into a client VO.
        /// </summary>
        public static T Read<T>(JsonElement data)
        {
            return data.Deserialize<T>(ReadOptions);
        }

        /// <summary>
        /// This install's id: read from its file under Application.persistentDataPath, or made and
        /// written there on the first run.
        /// </summary>
        private static string GetDeviceId()
        {
            string folder = UnityEngine.Application.persistentDataPath;
            string path = Path.Combine(folder, DeviceIdFileName);
            if (File.Exists(path))
            {
                string storedId = File.ReadAllText(path).Trim();
                if (storedId.Length > 0)
                {
                    return storedId;
                }
            }

            string deviceId = Guid.NewGuid().ToString("N");
            Directory.CreateDirectory(folder);
            File.WriteAllText(path, deviceId);
            return deviceId;
        }
    }
}
