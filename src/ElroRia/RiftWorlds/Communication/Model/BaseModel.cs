namespace ElroRia.RiftWorlds.Communication.Model
{
    /// <summary>
    /// Base of the client's models, the state that ModelRegistry hands out.
    /// </summary>
    public class BaseModel
    {
    }
}
