/*
 * Switches on every object in donfogetactive when the scene starts, whatever its state in the
 * editor.
 */
using UnityEngine;

public class LevelPotolok : MonoBehaviour {

    public GameObject[] donfogetactive;

    void Start () {
        
        for (int i = 0; i < donfogetactive.Length; i++)
        {
            donfogetactive[i].SetActive(true);
        }



    }
	void Update () {
    }
}
