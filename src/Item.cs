/*
 * Public interaction handlers let one world object act as a door, electrical lock, switch, key,
 * level part, health pack, flashlight or save point. Each handler raises ActivHand flags for the
 * UI and reacts to E or to the Hand_Take FixedButton. Most handlers store the button state in
 * _pushButn at the end, so a held button counts once. Keys live in the static InventDoorKeys.keys
 * table, indexed by ZamokIndex for locks and by KeyIndex for keys and switches. Door handlers flip
 * an Animator bool and play clip 0 when opening and clip 1 when closing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Item : MonoBehaviour
{
    //ID ключа и замка с дверью

    public int ZamokIndex = -1;
    public int KeyIndex = -1;

    public ChouseMove _choseMove;
    public int KodWipon;
    private Animator _anim;
    private bool doorActiv;
    public bool Invert;
    public bool _move;
    private bool _ok;
    public bool DgrAndDrop;

    public int TextIndex;
    public int TextHelp;
    
    public float _zvukvolume1P = 1;    // саунд гриф
    public float _zvukvolume2P = 1;    // саунд аксив

    public AudioClip[] _clipAudio;
    private AudioSource _surseAudio;
    private bool _keylevbool;
    private bool elShitokActiv;
    private bool _pushButn;
    /// <summary>
    /// Found by name in Start; the input checks below read its Pressed state.
    /// </summary>
    private FixedButton _fixbuton;      // кнопка

    public void wiponhave()
    {
        ActivHand._BoolHActive = true;
        
    }

   

    // Use this for initialization
    void Start()
    {
        _anim = GetComponent<Animator>();
        _surseAudio = GetComponent<AudioSource>();
        elShitokActiv = false;
        // An object named Hand_Take that carries a FixedButton must exist in the scene when Start
        // runs.
        _fixbuton = GameObject.Find("Hand_Take").GetComponent<FixedButton>();
    }


    public void ZamokOk()
    {
        // With the key, the hand icon shows and doorOpnClose handles the press at once. Without
        // it, the lock icon shows.
        if (InventDoorKeys.keys[ZamokIndex])
        {
            ActivHand._BoolHActive = true;
            doorActiv = true;
            ActivHand._BoolZamok = false;
            doorOpnClose();
        }
        else
        {
            // These flags are set again on every call, so the icon follows the key state for as
            // long as the handler keeps being called.
            ActivHand._BoolHActive = false;
            ActivHand._BoolZamok = true;
            doorActiv = false;

        }
    }
    public void ELZamokOk()
    {
        // _skaffOn is read before the unlock below, so the frame that enables SkaffDoorOpen still
        // runs the prompt block.
        bool _skaffOn = GetComponent<SkaffDoorOpen>().enabled;
        if (InventDoorKeys.keys[ZamokIndex])
        {
            GetComponent<SkaffDoorOpen>().enabled = true;
        }
        if (!_skaffOn)
        {
            ActivHand._BoolHActive = true;
            if (Input.GetKeyDown(KeyCode.E) || _fixbuton.Pressed)
            {
                if (InventDoorKeys.keys[ZamokIndex])
                {
                    GetComponent<SkaffDoorOpen>().enabled = true;

                }
                else
                {
                    ActivHand._BoolHActive = false;
                    ActivHand._BoolZamokEL = true;
                    doorActiv = false;
                }
            }
            // The lock icon clears when E is released, or when neither E nor the button is held.
            if (Input.GetKeyUp(KeyCode.E) || !_fixbuton.Pressed && !Input.GetKey(KeyCode.E))
            {
                ActivHand._BoolZamokEL = false;
            }
        }

        
    }


    public void ElkeyOK()
    {
        ActivHand._BoolHActive = true;
        AudioSource _aud = GetComponent<AudioSource>();
        // && binds before ||, so E or a fresh button press toggles the switch. On sets on_vkl and
        // key slot KeyIndex; off clears both.
        if (Input.GetKeyDown(KeyCode.E) || _fixbuton.Pressed && !_pushButn)
        {
            if (!elShitokActiv)
            {
                _anim.SetBool("on_vkl", true);
                InventDoorKeys.keys[KeyIndex] = true;
                elShitokActiv = true;

            }
            else
            {
                _anim.SetBool("on_vkl", false);
                InventDoorKeys.keys[KeyIndex] = false;
                elShitokActiv = false;
            }
            if (_aud != null)
            {
                _aud.Play();
            }
        }
        _pushButn = _fixbuton.Pressed;

    }

    private void doorOpnClose()
    {
        // Pressed is held state, so _pushButn keeps a held button to one toggle a press.
        if ((_anim != null) && (doorActiv && (Input.GetKeyDown(KeyCode.E)) || (_anim != null && doorActiv && _fixbuton.Pressed && !_pushButn)))     //when we press on the E
        {
            SbDoorOpenClose();
        }
        _pushButn = _fixbuton.Pressed;

    }


    public void KeyOk()
    {
        ActivHand._BoolHActive = true;
        if (Input.GetKeyDown(KeyCode.E) || _fixbuton.Pressed && !_pushButn)
        {
            AudioOn();
            ActivHand._BoolHActive = false;
            // This sets the slot that ZamokOk, ELZamokOk and DverOpen1 test through their
            // ZamokIndex.
            InventDoorKeys.keys[KeyIndex] = true;
            // Destroy is delayed 0.2 s, which lets the pickup sound start; _pushButn keeps a held
            // button from taking it again during that window.
            Destroy(gameObject, 0.2f);
        }
        _pushButn = _fixbuton.Pressed;
    }
    public void DetalLevel()
    {
        ActivHand._BoolHActive = true;
        // _keylevbool makes the part count once, even though Destroy waits 0.2 s and the button is
        // not edge-checked here.
        if (Input.GetKeyDown(KeyCode.E) && !_keylevbool || _fixbuton.Pressed && !_keylevbool)
        {
            _keylevbool = true;
            ActivHand._BoolHActive = false;
            AllScore._leveldetaleGet++;
            AudioOn();
            Destroy(gameObject, 0.2f);
        }
    }
    public void HelthPlass()
    {
        ActivHand._BoolHActive = true;
        if (Input.GetKeyDown(KeyCode.E) || _fixbuton.Pressed && !_pushButn)
        {

            // Health caps at StartPlayerHelth (3); at full health the refusal sound plays and the item stays.
            if (AllScore.CurentPlayerHelth < AllScore.StartPlayerHelth)
            {
                ActivHand._BoolHActive = false;
                AllScore.CurentPlayerHelth++;
                SaundPlay(0);
                Destroy(gameObject, 0.4f);
            }
            else
            {
                SaundPlay(1);
            }
        }
        _pushButn = _fixbuton.Pressed;
    }
    public void Fanar()
    {
        ActivHand._BoolHActive = true;
        // Unlike the other pickups, Pressed is used without _pushButn, and the object is destroyed
        // without delay.
        if (Input.GetKeyDown(KeyCode.E) || _fixbuton.Pressed)
        {
            AllScore.Fanaric = 1;
            Fonarik _fonar = GameObject.FindGameObjectWithTag("Player").GetComponent<Fonarik>();
            if (_fonar != null)
            {

                _fonar._fonarik_light = true;
                _fonar.OnOff();
            }
            Destroy(gameObject);
        }
    }
    /// <summary>
    /// Действия при активном ключе или вещы
    /// </summary>
    /// <param name="clip"></param>
    private void SaundPlay(int clip)
    {
        // A clip that is already playing makes this call silent, so repeated presses at full
        // health do not overlap.
        if (!_surseAudio.isPlaying)
        {
            _surseAudio.PlayOneShot(_clipAudio[clip]);
        }
    }

    
    private void AudioOn()
    {
        // Volume comes from _zvukvolume1P; with no clips, nothing plays.
        if (_clipAudio.Length > 0)
        {
            _surseAudio.clip = _clipAudio[0];
            _surseAudio.volume = _zvukvolume1P;
            _surseAudio.Play();

        }
    }
    private void AudioOff() {
        // Needs at least two clips; clip 1 at _zvukvolume2P is the closing sound.
        if (_clipAudio.Length>1)
        {
            _surseAudio.volume = _zvukvolume2P;
            _surseAudio.clip = _clipAudio[1];
            _surseAudio.Play();
        }
    }

    public void SbDoorOpenClose()
    {
        // Invert switches to the OpenCloseInv parameter. Setting either bool true plays AudioOn,
        // and clearing it plays AudioOff.
        if (!Invert)
        {
            if (_anim.GetBool("OpenClose"))
            {

                _anim.SetBool("OpenClose", false);
                AudioOff();
            }
            else
            {
                _anim.SetBool("OpenClose", true);
                AudioOn();
            }
        }

        else
        {
            if (_anim.GetBool("OpenCloseInv"))
            {
                _anim.SetBool("OpenCloseInv", false);
                AudioOff();
            }
            else
            {
                _anim.SetBool("OpenCloseInv", true);
                AudioOn();
            }
        }
    }


    //Сохранения зоны огня
    public void SVZone()
    {
        
        ActivHand._BoolHActive = true;
        // Saves parameters and stores the player's position, once a press of E or the button.
        if (Input.GetKeyDown(KeyCode.E) || _fixbuton.Pressed && !_pushButn)
        {
            // Requires an object named INVENTAR that carries SaveLoad.
            GameObject.Find("INVENTAR").GetComponent<SaveLoad>().SaveParametr();
            AllScore._playerSavesPosition = GameObject.FindGameObjectWithTag("Player").transform.position;
        }
        _pushButn = _fixbuton.Pressed;
    }
}
