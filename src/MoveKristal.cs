/*
 * Bobs this object up and down between the start height and _Up units above it, moving _speed
 * units per second.
 */
using UnityEngine;

public class MoveKristal : MonoBehaviour
{

  
    public GameObject _obMove;

    public Vector3 _startposition;

    public float _Up;

    public bool upbool;

    public float _speed = 5f;

    



    void Start()
    {

        // The base height comes from _obMove, while the bounds below are checked against this
        // object's own position.
        _startposition = _obMove.transform.position;


    }

    // Update is called once per frame
    void Update()
    {

        // upbool flips only at the two bounds, so between them the object keeps its current
        // direction.
        if (this.transform.position.y <= (_startposition.y))
        {
            upbool = false;

        }

        if (this.transform.position.y >= (_startposition.y + _Up))
        {
            upbool = true;
        }

        if (upbool == false)
        {

            // deltaTime keeps the speed the same whatever the frame rate.
            this.transform.Translate(Vector3.up * Time.deltaTime * _speed);

        }
        else 
        {
            this.transform.Translate(-Vector3.up * Time.deltaTime * _speed);
        }

    }
}
