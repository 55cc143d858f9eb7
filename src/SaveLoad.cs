/*
 * Saves level, settings, health and player position as JSON to saves/save.sv under
 * Application.dataPath, and loads the settings and health back into AllScore. SaveParametr is
 * called by AutoSaveScript at checkpoints. Each save overwrites the single file.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using System.IO;

public class SaveLoad : MonoBehaviour {


   public GameObject _player;

    Scene _scene;


    public int _levelIndex;
    // Use this for initialization
    void Start () {



        // Found once at start; without a player object, the position fields are saved as 0.
        _player = GameObject.FindGameObjectWithTag("Player");

    }

    public void SaveParametr()
    {

        PlayerDataV data = new PlayerDataV();

        data.LangSell = AllScore.LangSel;

        Scene _scene = SceneManager.GetActiveScene();
        // The build index of the active scene is stored as the level number.
        _levelIndex = _scene.buildIndex;
        data.s_levelName = _scene.buildIndex;
        data.s_hourLevel = AllScore._hourLevel;
        data.s_tmtLevel = AllScore._tmtLevel;
        data.s_mouseSpeed = AllScore._moseSpeed;
        data.s_mouseinvert = AllScore._moseInvers;
        data._curPlayer_hells = AllScore.CurentPlayerHelth;
        if (_player != null)
        {
            data.PlPosX = _player.transform.position.x;
            data.PlPosY = _player.transform.position.y;
            data.PlPosZ = _player.transform.position.z;
        }


        // File.WriteAllText does not create missing folders, so the folder is made first.
        if (!System.IO.Directory.Exists(Application.dataPath + "/saves"))
        {
            System.IO.Directory.CreateDirectory(Application.dataPath + "/saves");
        }

        string json = JsonUtility.ToJson(data);
        File.WriteAllText(Application.dataPath + "/saves/save.sv", json);

    }

    

    public void LaodParametr()
    {
        



        // Without a save file, AllScore keeps its current values.
        if (File.Exists(Application.dataPath + "/saves/save.sv"))
        {
            string json = File.ReadAllText(Application.dataPath + "/saves/save.sv");

            PlayerDataV data = JsonUtility.FromJson<PlayerDataV>(json);

            // Loading sets settings, level number and health only. The saved position fields are
            // not applied by this method.
            if (data != null)
            {
                AllScore.LangSel = data.LangSell;

                AllScore._LevelIndex = data.s_levelName;
                AllScore._hourLevel = data.s_hourLevel;
                AllScore._tmtLevel = data.s_tmtLevel;
                AllScore._moseSpeed = data.s_mouseSpeed;
                AllScore._moseInvers = data.s_mouseinvert;
                AllScore.CurentPlayerHelth = data._curPlayer_hells;
            }

        }
    }

    /// <summary>
    /// JsonUtility needs the Serializable attribute and writes only public fields like these.
    /// </summary>
    [System.Serializable]
    public class PlayerDataV
    {
        public float PlPosX;
        public float PlPosY;
        public float PlPosZ;

        public int LangSell ;

        public bool mouseinvert;
        public float s_mouseSpeed;  


        public int s_levelName;

   
        public int s_hourLevel;
        public bool[] s_booltmLevel;

        public int s_tmtLevel;

        public bool s_mouseinvert;

        public int _curPlayer_hells;
    }
}
