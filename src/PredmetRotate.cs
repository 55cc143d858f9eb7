using UnityEngine;

/// <summary>
/// Spins the object around the world up axis at a fixed step per physics tick.
/// </summary>
public class PredmetRotate : MonoBehaviour {

public float _speedRotate = 2f;
	// Use this for initialization
	void Start () {

      

    }
	
	// Update is called once per frame
	void Update () {}

    void FixedUpdate ()
    {
        // Each physics tick adds _speedRotate degrees, so 2 gives 100 degrees per second at the
        // default 50 ticks.
        transform.rotation *= Quaternion.AngleAxis(1f * _speedRotate, Vector3.up);
        }
}
