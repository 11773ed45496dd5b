using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.Effects
{
    public class ExplosionPhysicsForce : MonoBehaviour
    {
        public float explosionForce = 4f;         // The amount of force that is applied to each rigidbody within the sphere of the explosion.


        private IEnumerator Start()
        {
            // Wait one frame for the ParticleSystemMultiplier to activate if it is attached.
            yield return null;

            // A ParticleSystemMultiplier is needed here. It scales radius, force and lift
            // together.
            var multiplier = GetComponent<ParticleSystemMultiplier>().multiplier;
            // A multiplier of 0.5 gives radius 5, force 2 and an upwards modifier of 0.5.
            var r = 10f*multiplier;
            // Find all of the colliders within range of the explosion and for each collider find the rigidbody (if it has one) and all add explosion force.
            Collider[] cols = Physics.OverlapSphere (transform.position, r);
            List<Rigidbody> rigidbodies = new List<Rigidbody>();

            // Gather all the bodies first. This is important, because adding explosion force
            // will alter their velocity, causing OverlapSphere to find them multiple times.
            foreach (Collider col in cols) {
                // A body with several colliders appears once per collider, so this keeps one push
                // per body.
                if (col.attachedRigidbody != null && !rigidbodies.Contains (col.attachedRigidbody)) {
                    rigidbodies.Add (col.attachedRigidbody);
                }
            }

            foreach (Rigidbody rb in rigidbodies) {
                // Impulse applies the whole force at once instead of over time.
                rb.AddExplosionForce (explosionForce * multiplier, transform.position, r, 1.0f * multiplier, ForceMode.Impulse);
            }            
        }
    }
}
