/*
 * Destroys any object entering this trigger, with no tag check.
 */
using UnityEngine;

public class destroy : MonoBehaviour
{
    void OnTriggerEnter(Collider col)
    {
        Destroy(col.gameObject);

    }
}
