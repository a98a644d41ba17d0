namespace ElroRia.RiftWorlds.GeneralUtilities
{
    public static class RandomHelper
    {
        /// <summary>
        /// A random number from 0 to 1, to compare against a chance.
        /// </summary>
        public static float RandomFloat()
        {
            return UnityEngine.Random.value;
        }
    }
}
