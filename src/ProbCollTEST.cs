using UnityEngine;
using UnityEngine.AI;

public class ProbCollTEST : MonoBehaviour
{
    public Collider _coll;
    Animator _anim;
    
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void OnCollisionEnter(Collision collision)
    {
    }
    void OnCollisionStay(Collision other)
    {
        // contacts[0] assumes at least one contact, which holds during a collision stay.
        Debug.Log(other.contacts[0].point);
    }
}
