// Stand-in for the Unity engine: ParticleSystemRenderer, the renderer of a particle system. It draws nothing;
// it keeps its material as every Renderer does.
namespace UnityEngine
{
    public sealed class ParticleSystemRenderer : Renderer
    {
    }
}
