// Stand-in for Unity's ParticleSystem (UnityEngine): counts the particles emitted; none are simulated.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        /// <summary>Every particle emitted so far: none dies here, as nothing is simulated.</summary>
        public int particleCount { get; private set; }

        public void Emit(int count)
        {
            particleCount += count;
        }
    }
}
