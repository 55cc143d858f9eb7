using UnityEngine;

/// <summary>
/// Each frame counts the objects tagged KeyNight that remain in the scene.
/// </summary>
public class InfoDetaleOnLevel : MonoBehaviour {

    

    public int _infoDetalOnLev;
    GameObject[] _detale;
	
	// Update is called once per frame
	void Update () {

        _detale = GameObject.FindGameObjectsWithTag("KeyNight");
        _infoDetalOnLev = _detale.Length;
    }
}
