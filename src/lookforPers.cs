using UnityEngine;

public class lookforPers : MonoBehaviour {
    private GameObject _player;
	// Use this for initialization
	void Start () {
        _player = GameObject.FindGameObjectWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () {
        // Turns toward the player at rate 3 per second, easing instead of snapping.
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(_player.transform.position - transform.position), Time.deltaTime * 3f);
    }
}
