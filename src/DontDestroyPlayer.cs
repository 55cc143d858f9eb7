/*
 * Keeps the first player object across scene loads and destroys later duplicates.
 */
using UnityEngine;

public class DontDestroyPlayer : MonoBehaviour {


    private static DontDestroyPlayer _instansPlayer;



    void Awake()
    {

        if (!_instansPlayer)
        {
            _instansPlayer = this;
        }
        else
        {

            Destroy(gameObject);
        }

        DontDestroyOnLoad(gameObject);


    }
}
