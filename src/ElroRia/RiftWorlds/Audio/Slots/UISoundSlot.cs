using ElroRia.RiftWorlds.Audio.Data;

namespace ElroRia.RiftWorlds.Audio.Slots
{
    /// <summary>
    /// A slot of the UIAudioManager: plays user interface sounds flat (2D), wherever the listener is.
    /// </summary>
    public class UISoundSlot : BaseSoundSlot
    {
        protected override void Awake()
        {
            base.Awake();
            audioSource.spatialBlend = 0f;
        }

        /// <summary>
        /// Picks a sound from the bank by its weights and plays it, once or looping until faded out.
        /// </summary>
        public void StartSound(SoundBank soundBank, bool loop)
        {
            PlaySound(soundBank, soundBank.SelectRandom(), loop);
        }
    }
}
