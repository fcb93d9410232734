// Stand-in for Unity's ParticleSystem (UnityEngine): emits nothing; no particles are simulated.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public void Emit(int count)
        {
        }
    }
}
