using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Reads the active scene at start. The branch for build index 5 does nothing.
/// </summary>
public class OffFog : MonoBehaviour {

    Scene _scene;

	// Use this for initialization
	void Start () {

        _scene = SceneManager.GetActiveScene();



        if (_scene.buildIndex == 5)
        {


        }

    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
