/*
 * Holds the game's shared state as static fields: level index, player health, mouse settings, the
 * count of level parts collected, and a checkpoint snapshot of that count and of the door keys.
 * The values outlive scene loads. AutoSaveScript fills the snapshot and SaveLoad reads and writes
 * part of it. The three reset methods restore a new game, a fresh level, or the last checkpoint.
 */
using UnityEngine;

public class AllScore : MonoBehaviour {



    public static int LangSel;

   
    public static bool _newGame;

    public static int _LevelIndex;

    public static Vector3 _playerSavesPosition;

    public static int Fanaric;

    public static int _hourLevel;
    public static int _tmtLevel;

    public static int StartPlayerHelth=3;
    /// <summary>
    /// The initializer runs once when the class is first used, so it starts at 3. After that, only
    /// the reset methods put it back to StartPlayerHelth.
    /// </summary>
    public static int CurentPlayerHelth=StartPlayerHelth;
    

    public static float _moseSpeed = 1f;
    public static bool _moseInvers;


    public static bool _crouCtr;




    public static int _leveldetaleGet;


    /// <summary>
    /// Zeroes progress for a new game, empties the level keys and restores full health.
    /// </summary>
    public static void AllResset() {
        Fanaric = 0;
        _LevelIndex =0;
        _hourLevel =0;
        _leveldetaleGet = 0;
        InventDoorKeys.RessetKeyLevel();
        CurentPlayerHelth = StartPlayerHelth;
        Fanaric = 0;
}



    public static void LevelResset()
    {
        InventDoorKeys.RessetKeyLevel();
        CurentPlayerHelth = StartPlayerHelth;
        _leveldetaleGet = 0;
   

    }

    public static bool[] _levelComplit;

    public static int _detalSave;

    public static bool[] KeySave;

    /// <summary>
    /// Restores the state saved at the last checkpoint. The part count comes from _detalSave and
    /// the keys from KeySave, both written by AutoSaveScript.
    /// </summary>
    public static void LevelSaveResset()
    {

        InventDoorKeys.RessetKeyLevel();
        CurentPlayerHelth = StartPlayerHelth;
        _leveldetaleGet = 0;

        _leveldetaleGet = _detalSave;
        // Hands back a copy of the keys held at the checkpoint, so the stored set stays as it was.
        InventDoorKeys.keys = (bool[])KeySave.Clone();

    }

}
