/*
 * Spawns _enemColl enemies on distinct random spawn points when the scene starts. After each
 * player death it spawns another set 2 seconds later. _spounready becomes false once a set is
 * placed and true when a death is seen, so one death schedules only one respawn.
 */
using UnityEngine;

public class LocalSpounEnemy : MonoBehaviour {

    public int _enemColl;
    public GameObject _prefEnemy;


    public GameObject[] _spEnemyPoint;

    bool[] _spEnemBool;

    public int tm;

    bool _spounready;

    public bool _PPG;
	void Start () {

        

        _spounready = true;

        // Each enemy needs its own free point. Checking the count first lets the placement loop
        // end: 4 enemies on 6 points is fine, 7 on 6 spawns none.
        if (_enemColl <= _spEnemyPoint.Length)
        {
            EnemySpounNight();
        }
        
    }
	
	// Update is called once per frame
	void Update () {

        // Because the flag is already false, the respawn is scheduled once even though _playerdead
        // stays true over many frames.
        if (FPSCharControlerPlayer._playerdead == true && _spounready == false)
        {
            _spounready = true;
            if (_enemColl <= _spEnemyPoint.Length)
            {
                Invoke("EnemySpounNight", 2f);
            }
        }

        _PPG = _spounready;
    }

    void EnemySpounNight()
    {



        // A fresh occupancy array per wave lets a new wave reuse points taken by the last one.
        _spEnemBool = new bool[_spEnemyPoint.Length];

        tm = 0;

        _spounready = false;




        // Runs within one frame and rerolls taken points until tm reaches _enemColl.
        while (tm < _enemColl)
        {

            int _nm = Random.Range(0, _spEnemyPoint.Length);
            Transform _pos = _spEnemyPoint[_nm].transform;

            if (_spEnemBool[_nm] == false)
            {
                Instantiate(_prefEnemy, _pos.position, _pos.rotation);
               



                _spEnemBool[_nm] = true;
                tm++;
            }

            
        }
    }
}
