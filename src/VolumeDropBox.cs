/*
 * Plays the drop sound when this object hits anything not tagged "Player".
 */
using UnityEngine;

public class VolumeDropBox : MonoBehaviour {

    
    AudioSource _asurse;
    public AudioClip _dropAudio;

	// Use this for initialization
	void Start () {

        _asurse = GetComponent<AudioSource>();

    }

    void OnCollisionEnter(Collision collision)
    {
       
        if (collision.collider.tag != "Player")
        {
            _asurse.clip = _dropAudio;
            // Skips the sound while it is still playing, so quick bounces do not restart it.
            if (_asurse.isPlaying==false)
            {
            _asurse.Play();
            }
 
        }
    }



}
