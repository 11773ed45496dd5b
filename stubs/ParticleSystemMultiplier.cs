// Stand-in for UnityStandardAssets.Effects.ParticleSystemMultiplier, an outside script: the one value
// that ExplosionPhysicsForce reads, 1 unless set.
using UnityEngine;

namespace UnityStandardAssets.Effects
{
    public class ParticleSystemMultiplier : MonoBehaviour
    {
        public float multiplier = 1;
    }
}
