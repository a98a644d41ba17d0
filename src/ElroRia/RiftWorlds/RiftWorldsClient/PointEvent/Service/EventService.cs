using System.Collections.Generic;
using System.Text.Json;
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Network.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Entity;
using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Signals.Flow;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Service
{
    /// <summary>
    /// The running events by kind. It answers GetEventsSignal from its creation on: it asks the server
    /// for the events of that kind, keeps them and raises EventsUpdatedSignal.
    /// </summary>
    public class EventService
    {
        private readonly Dictionary<GameEventTypes, List<EventEntity>> events = new Dictionary<GameEventTypes, List<EventEntity>>();

        public EventService()
        {
            SignalRegistry<GameEventTypes>.Get<GetEventsSignal>().AddListener(RequestEvents);
        }

        public IList<EventEntity> GetEvents(GameEventTypes eventType)
        {
            List<EventEntity> result;
            return events.TryGetValue(eventType, out result) ? result : new List<EventEntity>();
        }

        public int GetEventsCount(GameEventTypes eventType)
        {
            return GetEvents(eventType).Count;
        }

        private void RequestEvents(GameEventTypes eventType)
        {
            Dictionary<string, object> request = new Dictionary<string, object> { { "type", eventType.ToString() } };
            ServiceRegistry.Get<RiftWorldsClientService>().Request("events", request, answer =>
            {
                events[eventType] = RiftWorldsClientService.Read<List<EventEntity>>(answer.GetProperty("events"));
                SignalRegistry<GameEventTypes>.Get<EventsUpdatedSignal>().Dispatch(eventType);
            });
        }
    }
}
