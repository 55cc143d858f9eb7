/*
 * Each frame, casts a ray from the main camera straight ahead, up to _MaxDistance, against
 * _layerMask. A drawer or door under the ray is enabled and given Reaction. An Item gets the call
 * that matches its _choseMove, plus its info and help text. If nothing usable is hit, all
 * ActivHand icon flags are cleared and the info text is hidden. Camera.main needs a camera tagged
 * MainCamera.
 */
using UnityEngine;
 

public class TakePredmet : MonoBehaviour
{


    public float _MaxDistance;


    Item _item;
    Ray ray;
    RaycastHit hit;

   PredmetInfo _predinf;

    HelpTextInfo _helptextinfo;

    public GameObject textinfo;

    SkaffDoorOpen _shkafdoor;


    public LayerMask _layerMask;





    // Use this for initialization
    void Start()
    {
       

        // Needs an object named "Text_Info" holding a PredmetInfo, or this lookup throws.
        textinfo = GameObject.Find("Text_Info");
        _predinf = textinfo.GetComponent<PredmetInfo>();
        _helptextinfo = FindObjectOfType<HelpTextInfo>();
        

    }

    // Update is called once per frame
    void Update()
    {


        // The debug ray shows only in the Scene view.
        Debug.DrawRay(Camera.main.transform.position, Camera.main.transform.forward * _MaxDistance, Color.green);
        ray = new Ray(Camera.main.transform.position, Camera.main.transform.forward);
        if (Physics.Raycast(ray, out hit, _MaxDistance, _layerMask))
        {
            // Checked before Item, so an object with both components is handled only as a door or
            // drawer.
            if (hit.collider.GetComponent<SkaffDoorOpen>())
            {


                _shkafdoor = hit.collider.GetComponent<SkaffDoorOpen>();
                _shkafdoor.enabled = true;
                ActivHand._BoolFKey = false;
                _shkafdoor.Reaction();
            }


            else if (hit.collider.GetComponent<Item>())
            {


                // _choseMove holds one value at a time, so at most one of the calls below runs per
                // frame.
                _item = hit.collider.GetComponent<Item>();
                if (_item._choseMove == ChouseMove._Wipon)
                {
                    _item.wiponhave();
                }
                if (_item._choseMove == ChouseMove._Moved)
                {
                    _item.ZamokOk();
                }
                if (_item._choseMove == ChouseMove._Key)
                {
                    _item.KeyOk();
                }
                if (_item._choseMove == ChouseMove._Fanarik)
                {
                    _item.Fanar();
                }
                if (_item._choseMove == ChouseMove._SaveZone)
                {
                    _item.SVZone();
                }

                if (_item._choseMove == ChouseMove._KeyLevel)
                {
                    _item.DetalLevel();
                }

                if (_item._choseMove == ChouseMove._HelthPluss)
                {
                    _item.HelthPlass();
                }

                if (_item._choseMove == ChouseMove.Electr_zamok)
                {
                    _item.ELZamokOk();
                }

                if (_item._choseMove == ChouseMove.ElShit)
                {
                    _item.ElkeyOK();
                }
                
                // A negative TextIndex means the item has no info text, so the panel is hidden.
                if (_item.TextIndex >= 0)
                {
                    if (_predinf != null)
                    {
                        textinfo.SetActive(true);
                        _predinf.looktext(_item.TextIndex);
                    }
                }
                else
                {
                   
                    textinfo.SetActive(false);

                }

                // There is no else branch here, so help text is not hidden when TextHelp is
                // negative.
                if (_item.TextHelp >= 0)
                {
                    if (_helptextinfo != null)
                    {
                        _helptextinfo.looktext(_item.TextHelp);
                    }

                }


                // The F-key icon shows only for drag-and-drop items.
                if (_item._choseMove == ChouseMove._DragDrop)
                {
                    ActivHand._BoolFKey = true;


                }
                else
                {

                    ActivHand._BoolFKey = false;

                }



            }



            else
            {


                // Aiming at something that is neither a door nor an Item clears every icon, the
                // same as aiming at nothing.
                ActivHand._BoolHActive = false;
                ActivHand._BoolZamok = false;
                ActivHand._BoolFKey = false;
                ActivHand._BoolZamokEL = false;

                textinfo.SetActive(false);

            }








        }
        else
        {

            ActivHand._BoolHActive = false;
            ActivHand._BoolZamok = false;
            ActivHand._BoolFKey = false;
            ActivHand._BoolZamokEL = false;

            textinfo.SetActive(false);


        }

    }



}
