/*
 * Opens or closes an Animator-driven door with E when the player is within _MaxDistance and the
 * cursor is over it. Update refreshes the range flag each frame before it polls for the key. Mouse
 * enter and exit set ok, and actKartinka turns ok plus the key stored in
 * InventDoorKeys.keys[ZamokIndex] into the hand or lock icon flags on ActivHand and into the
 * doorActiv gate.
 */
using UnityEngine;

public class DverOpen1 : MonoBehaviour

{
    public bool opened;
    public bool _cursorEnt;
    private GameObject _player;
    private Animator _anim;
    public bool doorActiv;      // activ door
    public GameObject DoorObj;
    public int ZamokIndex = -1;
    public float _MaxDistance =2.5f;
    private float distans;
    private bool ok;
    private bool distansOk;
    public bool H, Z, P;
    // Use this for initialization
    void Start()
    {
        _anim = GetComponent<Animator>();
        _player = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        if (Vector3.Distance(DoorObj.transform.position, _player.transform.position) <= _MaxDistance)
        {
            distansOk = true;
        }
        else distansOk = false;

        doorOpnClose();
    }
    /// <summary>
    /// in
    /// </summary>                  
    public void OnMouseEnter()
    {

        // Entering while out of range leaves ok, the icons and doorActiv unchanged.
        if (distansOk)
        {
            ok = true;
            actKartinka();
        }

    }

    /// <summary>
    /// out
    /// </summary>
    public void OnMouseExit()
    {
        ok = false;
        actKartinka();
    }

    private void actKartinka()
    {
        // With the key, the hand icon shows and the door is enabled. Without it, the lock icon
        // shows and the door is disabled.
        if (ok && InventDoorKeys.keys[ZamokIndex])
        {
            ActivHand._BoolHActive = true;
            doorActiv = true;
            doorOpnClose();
        }
        if (ok && !InventDoorKeys.keys[ZamokIndex])
        {
            ActivHand._BoolZamok = true;
            doorActiv = false;
        }
        if (!ok)
        {
            ActivHand._BoolHActive = false;
            ActivHand._BoolZamok = false;
            doorActiv = false;
            
        }

    }

    private void doorOpnClose()
    {
        // E toggles the animator flag in range, so each press reverses the door.
        if (doorActiv && distansOk && (Input.GetKeyDown(KeyCode.E)))      // when we press as key
        {
            if (_anim.GetBool("OpenClose"))
            {
                _anim.SetBool("OpenClose", false);
            }
            else
            {
                _anim.SetBool("OpenClose", true);
            }
        }
    }
}
