/*
 * Works as a one-shot checkpoint trigger. The first time the player enters it, it writes the save
 * file through SaveLoad and copies the respawn position, parts count and door keys into AllScore.
 * It then shows a localized message and destroys itself after 3 seconds. Start needs scene objects
 * named "INFoCanvas", "INVENTAR" and "InfKeyText", or the lookups throw.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AutoSaveScript : MonoBehaviour {

    SaveLoad _savel;
    /// <summary>
    /// Latches after the first save, so entering again during the 3-second wait does not save twice
    /// or queue another Dest.
    /// </summary>
    bool saveactive;

    [Tooltip("Скрыть Текст")]
    public bool textHide;
    public Text textRt;
    public Canvas _infCanvas;



    public Transform _savePoint;

   public bool _active;
    public int _textID=19;


	// Use this for initialization
	void Start () {

       _infCanvas = GameObject.Find("INFoCanvas").GetComponent<Canvas>();
        _savel = GameObject.Find("INVENTAR").GetComponent<SaveLoad>();
        textRt = GameObject.Find("InfKeyText").GetComponent<Text>();
        _active = true;





    }
	

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {


           

            if (saveactive == false)
            {
                _savel.SaveParametr();
                // The respawn point is the assigned _savePoint if there is one, otherwise the
                // player's current position.
                if (_savePoint != null)
                {
                   
                    AllScore._playerSavesPosition = _savePoint.position;
                    AllScore._detalSave = AllScore._leveldetaleGet;
                    // Cloned so that keys picked up later do not change the checkpoint copy.
                    AllScore.KeySave = (bool[])InventDoorKeys.keys.Clone();

                }
                else
                {

                  

                    AllScore._playerSavesPosition = GameObject.FindGameObjectWithTag("Player").transform.position;
                    AllScore._detalSave = AllScore._leveldetaleGet;
                    AllScore.KeySave = (bool[])InventDoorKeys.keys.Clone();
                }

                






                Invoke("Dest", 3f);

                saveactive = true;
            }



            // The message shows on every entry, even after the save has happened.
            if (textHide == false)
            {
                _infCanvas.enabled = true;
                textRt.enabled = true;

                // _textID picks the entry from the language table; the default is entry 19.
                textRt.text = Leng_select._langQestTextInfo[_textID];
            }

        }


    }



    /// <summary>
    /// Runs 3 seconds after the save. It hides the message and removes the checkpoint, so it cannot
    /// fire again.
    /// </summary>
    void Dest() {
        textRt.enabled = false;
        _infCanvas.enabled = false; 
      
        Destroy(this.gameObject);
       
      
      }



}
