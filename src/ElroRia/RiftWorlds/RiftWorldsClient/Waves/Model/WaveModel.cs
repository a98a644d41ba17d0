using ElroRia.RiftWorlds.Communication.Model;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Waves.Model
{
    /// <summary>
    /// The waves of the battle being fought and the one that is on, counted from 1.
    /// </summary>
    public class WaveModel : BaseModel
    {
        public IReadyOnlyList<IWaveEntity> Waves { get; set; }

        public int CurrentWaveNumber { get; set; }

        public int WaveCount
        {
            get { return Waves.Count; }
        }

        public IWaveEntity CurrentWave
        {
            get { return Waves[CurrentWaveNumber - 1]; }
        }
    }
}
