/*
 * A key pickup becomes usable when the player is within _MaxDistance of KeyObj and the camera's
 * center ray, also limited to _MaxDistance, hits KeyObj itself. While the key is usable, the hand
 * picture turns to face the camera and shows. Pressing E sets InventDoorKeys.keys[keyIndex] and
 * destroys KeyObj.
 */
using UnityEngine;

public class KeyDoor : MonoBehaviour
{
    public int keyIndex;
    public float _MaxDistance;
    public bool _cursorEnt;
    private GameObject _player;
    public bool KeyActiv;      // activ door
    public GameObject KeyObj;
   
    public GameObject _handActPictures;
   

    // Use this for initialization
    void Start()
    {
        _player = GameObject.FindGameObjectWithTag("Player");
        _handActPictures.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // The raycast runs only when this distance test passes; otherwise the key is inactive and
        // the picture is hidden.
        if (Vector3.Distance(KeyObj.transform.position, _player.transform.position) <= _MaxDistance)
        {
            Debug.DrawRay(Camera.main.transform.position, Camera.main.transform.forward * _MaxDistance, Color.yellow);
            RaycastHit hit;
            Ray raycast = new Ray(Camera.main.transform.position, Camera.main.transform.forward);
            // The key is active only while the ray hits KeyObj.
            if (Physics.Raycast(raycast, out hit, _MaxDistance))
            {
                if (hit.transform.gameObject == KeyObj)
                {
                   
                    // LookAt aims the picture's forward axis at the camera on each frame it shows.
                    _handActPictures.transform.LookAt(Camera.main.transform);
                    KeyActiv = true;
                    _handActPictures.SetActive(true);
                }
                else
                {
                    KeyActiv = false;
                    _handActPictures.SetActive(false);
                }
            }
            else
            {
                KeyActiv = false;
                _handActPictures.SetActive(false);
            }

        }
        else
        {
            KeyActiv = false;
            _handActPictures.SetActive(false);
        }
        // Runs after KeyActiv is refreshed, so E acts on this frame's ray result.
        doorOpnClose();
    }

    private void doorOpnClose()
    {
        if (KeyActiv && (Input.GetKeyDown(KeyCode.E)))      // when we press as key
        {
            InventDoorKeys.keys[keyIndex] = true;

            Destroy(KeyObj.gameObject);
        }
    }
}
