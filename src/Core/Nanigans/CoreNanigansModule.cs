namespace Core.Nanigans
{
    /// <summary>
    /// The core framework's Nanigans module: it provides INanigansService.
    /// </summary>
    public class CoreNanigansModule : CoreModule
    {
        public override void Install(string name)
        {
            Modularity.MapService<INanigansService>(new NanigansService(), name);
        }
    }
}
