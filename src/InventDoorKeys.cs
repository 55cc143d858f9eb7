/*
 * Holds a static 20-slot key table shared by doors and pickups. Start sets slot 0 true, and
 * RessetKeyLevel clears slots 1 to 19.
 */
using UnityEngine;

public class InventDoorKeys : MonoBehaviour {
    public static bool[] keys = new bool[20];
    public bool[] proverkaKey;


    void Update()
    {
        proverkaKey = keys;
        
    }
    void Start () {
       
            keys[0] = true; 
    }

    /// <summary>
    /// стерание всех ключей для нового ур
    /// </summary>
    public static void RessetKeyLevel()
    {
        for (int i = 1; i < keys.Length; i++)
        {
            keys[i] = false;
        }
    }
}
