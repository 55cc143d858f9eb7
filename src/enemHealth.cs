using UnityEngine;

/// <summary>
/// Base of the enemies; the flashlight calls TakeDamage and each enemy overrides it.
/// </summary>
public class enemHealth : MonoBehaviour {

    public virtual void TakeDamage()
    {
    }
}
