/*
 * Keeps the first inventory object alive across scene loads and destroys later duplicates in their
 * Awake.
 */
using UnityEngine;

public class DontDestroyInventory : MonoBehaviour {

    private static DontDestroyInventory _instansInventory;





    void Awake()
    {

        if (!_instansInventory)
        {
            _instansInventory = this;
            
        }
        else
        {

            Destroy(gameObject);
            
        }

        // Passing the component marks its whole GameObject to survive scene loads.
        DontDestroyOnLoad(_instansInventory);
        
    }
}
