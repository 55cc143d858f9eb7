/*
 * Plays one-shot clips on this object's AudioSource: a danger clip while audioDangeros is set, and
 * an hourly chime picked by index. Start caches the source and the active scene's build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ALLAudio : MonoBehaviour {
    private AudioSource _aSurse;
    public AudioClip _DengerClip;
    public  bool audioDangeros;
    public bool proverkaAudio;

    private Scene _scene;   //сцена
    public int TestScene;   //номер сцены

    public AudioClip[] _clockchime;
	// Use this for initialization
	void Start () {
        _aSurse = GetComponent<AudioSource>();
        _scene = SceneManager.GetActiveScene(); //getnomersceni 
        TestScene = _scene.buildIndex; // prov_nomer
    }

    public void DengClip()
    {
        if (audioDangeros)
        {
            // Skipping while a clip plays keeps repeated calls from stacking the danger clip.
            if (!_aSurse.isPlaying)
            {
                _aSurse.PlayOneShot(_DengerClip);
            }

        }
        else _aSurse.Stop();
    }

    public void ClockChime(int hour)
    {
        // Hours past the array's end, or null slots, play nothing.
        if (hour < _clockchime.Length && _clockchime[hour]!=null)
        {
            _aSurse.PlayOneShot(_clockchime[hour]);
        }
    }

}
