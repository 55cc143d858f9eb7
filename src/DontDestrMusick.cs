/*
 * Keeps a single music object alive across scene loads; any duplicate created later is destroyed
 * in Awake.
 */
using UnityEngine;

public class DontDestrMusick : MonoBehaviour {

    private static DontDestrMusick _instansMusick;





    void Awake()
    {

        if (!_instansMusick)
        {
            _instansMusick = this;
           
        }
        else
        {

            Destroy(gameObject);
            
        }

        DontDestroyOnLoad(gameObject);


    }
}
