namespace ElroRia.RiftWorlds.GeneralUtilities.MathHelper
{
    /// <summary>
    /// Index of a corner in the array RectTransform.GetWorldCorners fills, which starts at the lower
    /// left and runs clockwise.
    /// </summary>
    public enum Corner
    {
        LowerLeft = 0,
        UpperLeft = 1,
        UpperRight = 2,
        LowerRight = 3
    }
}
