// Stand-in for UnityEngine.ParticleSystem (the engine is not here): no particles.
namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
    }
}
