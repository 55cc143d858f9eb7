/*
 * Keeps the first menu object alive across scene loads and destroys any duplicate created later.
 */
using UnityEngine;

public class DontDestroyMenu : MonoBehaviour {

    private static DontDestroyMenu _instansMenu;

 

    void Awake()
    {
      
        if (!_instansMenu)
        {
            _instansMenu = this;
            
        }
        else
        {

            Destroy(gameObject);
            
        }

        DontDestroyOnLoad(gameObject);

    }
}
