/*
 * Opens and closes a drawer or a hinged door. TakePredmet enables the component and calls Reaction
 * every frame the player aims at it. Reaction reads the E key or the on-screen "Hand_Take" button.
 * It asks ZamokOk whether the key at ZamokIndex in InventDoorKeys.keys is held, and if so starts
 * the matching open or close coroutine, which moves the object a fixed step per frame. A trigger
 * hit stops the motion, and SCROFF disables the component 4 seconds after Reaction first runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SkaffDoorOpen : MonoBehaviour
{
    SkaffDoorOpen _skafscript;

    [Tooltip("Отметить если вешаеться на дверь")]
    public bool _door;
    [Tooltip("на сколько выдвенуть ящик по оси Z")]
    public float _positionLeght = 0.5f;
    [Tooltip("Угол поворота Двери")]
    public int _angldoor=90;
    [Tooltip("открыть в другую сторону")]
    public bool _invertDoor;
    [Tooltip("скорость с каторой выдвигается ящик")]
    public float _speed=7f;
    public bool _notClose;
    public bool _colliderOff, _XRotate,_xPosition;
    
    public AudioSource _asurs;
    public AudioClip[] _audioClip;


    /// <summary>
    /// Tracks how far the object has moved: distance for a drawer, degrees for a door. Opening
    /// counts it up and closing counts it back toward 0.
    /// </summary>
    float _progress;

    bool  _caratuneStop;
    public bool _open;
    /// <summary>
    /// _opennow is true while OpenDoor is running and false once CloseDoor starts. The trigger
    /// handler uses it to decide which motion to stop.
    /// </summary>
    bool _opennow, _openfalse, _closeFalse;

    public int ZamokIndex;
    bool  doorActiv;

      public bool test;

    bool screnable;

    /// <summary>
    /// Latches a press so that a held button toggles the object once, until it is released.
    /// </summary>
    bool _pushButn;
    FixedButton _fibutton;
    MenuGlav _glavmenu;
    bool _pressed;
    /// <summary>
    /// When true, the keyboard E key is read; otherwise the on-screen button is read.
    /// </summary>
    bool _androidOFF;
    Item _item;


    void Start()
    {
        _item = GetComponent<Item>();
        // Needs a MenuGlav in the scene; without one, this line throws.
        _androidOFF = FindObjectOfType<MenuGlav>()._androiOff;
        _glavmenu = FindObjectOfType<MenuGlav>();

        _skafscript = GetComponent<SkaffDoorOpen>();

        // The component starts disabled. TakePredmet enables it while the player aims at the
        // object.
        _skafscript.enabled = false;

        _fibutton = GameObject.Find("Hand_Take").GetComponent<FixedButton>();

        _asurs = GetComponent<AudioSource>();
        // Falls back to an AudioSource on a parent when this object has none.
        if (_asurs == null)
        {
            _asurs = GetComponentInParent<AudioSource>();

           
        }

    }

    void Update()
    {

    }

    /// <summary>
    /// Decides whether the lock opens and sets the hand-icon flags. Electric locks set _BoolZamokEL
    /// and other objects set _BoolZamok, but both check keys[ZamokIndex].
    /// </summary>
    public void ZamokOk()
    {

        if (_item != null && _item._choseMove == ChouseMove.Electr_zamok)
        {
            if (InventDoorKeys.keys[ZamokIndex] == true)
            {
                ActivHand._BoolHActive = true;
                doorActiv = true;
                ActivHand._BoolZamokEL = false;
            }
            else
            {
                ActivHand._BoolHActive = false;
                ActivHand._BoolZamokEL = true;
                doorActiv = false;
            }
        }
        else if (InventDoorKeys.keys[ZamokIndex] == true)
        {
            ActivHand._BoolHActive = true;
            doorActiv = true;
            ActivHand._BoolZamok = false;

            
        }
        else
        {

            ActivHand._BoolHActive = false;
            ActivHand._BoolZamok = true;
           
            doorActiv = false;
        }

    }

    public void Reaction()
    {

        // A door that must stay open and is already open hides the hand icon and ignores input.
        if (_open == true && _notClose == true)
        {
            ActivHand._BoolHActive = false;
        }
        else
        {
            ActivHand._BoolHActive = true;

            if (_androidOFF == true)
            {
                // GetKeyDown is true only on the frame the key is pressed. The button's Pressed
                // can stay true while held, which is why the _pushButn latch exists.
                _pressed = Input.GetKeyDown(KeyCode.E);
            }
            else
            {
              
                _pressed = _fibutton.Pressed;
            }

            if (_pushButn == false && _pressed == true)
            {
                ZamokOk();
                // Without the key, the press is ignored and the lock flag stays set, so the locked
                // icon shows.
                if (doorActiv == true)
                {
                    _pushButn = true;


                    if (_door == true)
                    {
                        if (_open == true)
                        {
                            // Started and stopped by name, so each call cancels the motion in the
                            // opposite direction. A press during movement reverses from the
                            // current _progress.
                            StartCoroutine("CloseDoor");
                            StopCoroutine("OpenDoor");

                        }
                        else
                        {
                            StartCoroutine("OpenDoor");
                            StopCoroutine("CloseDoor");

                        }

                    }
                    else
                    {


                        if (_open == true)
                        {
                            StartCoroutine("Closejshik");
                            StopCoroutine("Openjshik");

                        }
                        else
                        {
                            StartCoroutine("Openjshik");
                            StopCoroutine("Closejshik");

                        }



                    }
                }
             
            }


            // Releasing the input clears the latch and the locked icon, so the next press can act
            // again.
            if (_pressed == false)
            {


                ActivHand._BoolZamok = false;
                _pushButn = false;
            }




        }


        // A new Invoke is queued on every call, so the first one fires 4 seconds after the first
        // call. Its coroutines keep running after the component is disabled.
        Invoke("SCROFF", 4f);

    }

   
    void OnTriggerEnter(Collider other)
    {
        if (_skafscript != null)
        {
            // Any collider except tag "ScrimPugalo" stops the motion where it is.
            if (other.tag != "ScrimPugalo")
            {
                if (_door == true)
                {
                    // A door blocked while opening counts as open, so the next press closes it.
                    // One blocked while closing counts as closed.
                    if (_opennow == true)
                    {
                        StopCoroutine("OpenDoor");
                        _caratuneStop = true;
                        _open = true;

                    }
                    else
                    {
                        StopCoroutine("CloseDoor");
                        _caratuneStop = true;
                        _open = false;


                    }




                }
                else
                {
                    // Only the opening of a drawer is stopped here. The drawer is then treated as
                    // open.
                    StopCoroutine("Openjshik");
                    _caratuneStop = true;
                    _open = true;

                }
            }
            


        }

    }

    void OnTriggerExit(Collider other)
    {

        _caratuneStop = false;

    }



    IEnumerator Openjshik()
    {
        // Drawers play clip 0 when opening and clip 1 when closing. Doors use them the other way
        // round.
        _asurs.PlayOneShot(_audioClip[0]);


        while (_progress < _positionLeght)
        {
            // The step is per frame, not per second. With _speed 7 and length 0.5, the drawer
            // moves 0.07 per frame and stops after 8 frames at 0.56.
            _progress += 0.01f * _speed;


            if (_xPosition == true)
            {
                // Translate moves along the object's local axes.
                transform.Translate(new Vector3(0.01f * _speed,0f,0f));
            }
            else
            {
                transform.Translate(new Vector3(0f, 0f, 0.01f * _speed));
            }

            yield return null;
        }
        // Set only when the loop finishes. If the coroutine is stopped early, _open keeps its old
        // value unless the trigger handler sets it.
        _open = true;
    }

    IEnumerator Closejshik()

    {
        _asurs.PlayOneShot(_audioClip[1]);
        while (_progress > 0)
        {

            // Counts _progress back down by the same 0.07 steps, so the drawer returns to about
            // where it started.
            _progress -= 0.01f * _speed;


            if (_xPosition == true)
            {
                transform.Translate(new Vector3(-0.01f * _speed, 0f, 0f));
            }
            else
            {
                transform.Translate(new Vector3(0f, 0f, -0.01f * _speed));
            }

            yield return null;
        }
        _open = false;
    }

    IEnumerator OpenDoor()
    {
        _asurs.PlayOneShot(_audioClip[1]);
        // With _speed 7 and _angldoor 90, the door turns 7 degrees a frame and stops after 13
        // frames at 91 degrees.
        while (_progress < _angldoor)
        {
            _opennow = true;


            _progress += 1f * _speed;
            if (_XRotate == false)
            {
                if (_invertDoor == true)
                {
                    // _invertDoor swings the door the other way, and _XRotate hinges it on the
                    // local X axis instead of Y.
                    transform.Rotate(-Vector3.up * 1f * _speed);

                }
                else
                {
                    transform.Rotate(Vector3.up * 1f * _speed);
                }

            }
            else
            {
                if (_invertDoor == true)
                {
                    transform.Rotate(-Vector3.right * 1f * _speed);

                }
                else
                {
                    transform.Rotate(Vector3.right * 1f * _speed);
                }
            }

            if (_colliderOff == true)
            {
                // With _colliderOff, the door's collider turns off once it passes 85 degrees. With
                // the default step this happens on the last frame, at 91.
                if (_progress > 85f)
                {
                    GetComponent<Collider>().enabled = false;

                    test = true;
                }

            }

            yield return null;
        }
        _open = true;
    }

    IEnumerator CloseDoor()
    {
        _opennow = false;
        bool _clnot = false;
        if (_notClose == true)
        {

            // A _notClose door opened past 85 degrees is not closed. StopAllCoroutines also ends
            // this coroutine, so the door stays open.
            if (_progress > 85f)
            {
                _clnot = true;
                StopAllCoroutines();
            }
        }

        if (_clnot == false)
        {
            _asurs.PlayOneShot(_audioClip[0]);
            while (_progress > 0)
            {
                // Closing undoes the same steps. From 91 degrees, 13 steps of 7 bring _progress
                // exactly to 0.
                _progress -= 1f * _speed;

                if (_XRotate == false)
                {
                    if (_invertDoor == true)
                    {
                        transform.Rotate(Vector3.up * 1f * _speed);

                    }
                    else
                    {
                        transform.Rotate(-Vector3.up * 1f * _speed);
                    }

                }
                else
                {
                    if (_invertDoor == true)
                    {
                        transform.Rotate(Vector3.right * 1f * _speed);

                    }
                    else
                    {
                        transform.Rotate(-Vector3.right * 1f * _speed);
                    }
                }

                yield return null;
            }
            _open = false;
        }

    }


    /// <summary>
    /// Turns the component off until TakePredmet enables it again by aiming at the object.
    /// </summary>
    void SCROFF()
    {
        _skafscript.enabled = false;
    }

}
