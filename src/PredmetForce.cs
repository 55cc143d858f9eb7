/*
 * When clicked, pushes this rigidbody backwards along its own forward axis and turns gravity on so
 * it falls.
 */
using UnityEngine;

public class PredmetForce : MonoBehaviour
{

    GameObject _player;
    Rigidbody _rigbody;
  

    void Start()
    {
        _rigbody = GetComponent<Rigidbody>();
    }

    /// <summary>
    /// Unity calls OnMouseDown only for objects with a collider.
    /// </summary>
    public void OnMouseDown()
    {
        _rigbody.AddForce(-transform.forward * 500f);
        _rigbody.useGravity = true;
    }
}
