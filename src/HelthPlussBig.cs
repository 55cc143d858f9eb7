using UnityEngine;

/// <summary>
/// Health pickup that refills the player to StartPlayerHelth (3), then removes itself if _destroyOn
/// is set.
/// </summary>
public class HelthPlussBig : MonoBehaviour {

    [Tooltip(" для наглядности удоляется как запускаеться игра")]
    public GameObject _ForView;


    AudioSource _asurs;
    public AudioClip _auCristal;

    public bool _destroyOn;

	// Use this for initialization
	void Start () {

        _asurs = GetComponent<AudioSource>();
        _asurs.clip = _auCristal;
        if (_ForView != null)
        {
            _ForView.SetActive(false);
        }
        
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" && AllScore.CurentPlayerHelth < AllScore.StartPlayerHelth)
        {

            for (int i = AllScore.CurentPlayerHelth; i < AllScore.StartPlayerHelth; i++)
            {
                AllScore.CurentPlayerHelth++;

                if (_asurs.isPlaying == false)
                {
                    _asurs.Play();
                }
            }
            if (_destroyOn == true)
            {
                // The 0.2 s delay gives the pickup sound time to start first.
                Destroy(gameObject,0.2f);
            }

        }


    }
}
