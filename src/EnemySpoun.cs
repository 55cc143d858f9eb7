/*
 * Spawns _amtEnemy copies of a prefab on distinct spawn points, but only when the zone object
 * named _keyZonName exists and is active. Start fills the points from that zone's children tagged
 * _tag when none were assigned, then SpounEnemy limits the count to the number of points and
 * starts the SpounEnem coroutine. Each spawned enemy's EnemWaypoint receives the whole point array
 * as its patrol set.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class EnemySpoun : MonoBehaviour
{
    GameObject _actZon;
    public string _keyZonName;
    public string _tag = "WayPoint";
    public GameObject _EnemyPref;
    public int _amtEnemy;
    public string _remark;
    [Space(20)]
    public Transform[] _SpounPointEnemy;
    public bool _HendPoint;
    bool[] _sppointacup;

    GameObject _zongo;
    void Start()
    {
        if (_SpounPointEnemy.Length <= 0)
        {
            _zongo = GameObject.Find(_keyZonName);
            if (_zongo != null)
            {
                _SpounPointEnemy = GetChildsWithTag(_zongo.transform, _tag);
            }

        }
        SpounEnemy();

    }
    /// <summary>
    /// GetComponentsInChildren also returns the parent's own Transform and skips inactive children
    /// by default, so a tagged parent counts as a point.
    /// </summary>
    public Transform[] GetChildsWithTag(Transform parent, string tag)
    {
        return parent.GetComponentsInChildren<Transform>().Where(t => t.tag == tag).ToArray();
    }
    public void SpounEnemy()
    {
        GameObject _gz = GameObject.Find(_keyZonName);
        if (_gz != null && _gz.activeSelf)
        {

            if (_SpounPointEnemy.Length <= 0) { return; }
            // At most one enemy per point, so the count is reduced to the number of points.
            if (_amtEnemy > _SpounPointEnemy.Length)
            {
                _amtEnemy = _SpounPointEnemy.Length;
            }


            StartCoroutine(SpounEnem());
        }


    }
    /// <summary>
    /// Makes one random pick per frame and spawns only on a free point; with 5 points and 5
    /// enemies, the last enemy has a 1 in 5 chance each frame.
    /// </summary>
    IEnumerator SpounEnem()
    {
        _sppointacup = new bool[_SpounPointEnemy.Length];

        for (int t = 0; t < _amtEnemy;)
        {
            
                int _nm = Random.Range(0, _SpounPointEnemy.Length);
                Transform _pos = _SpounPointEnemy[_nm];
                if (!_sppointacup[_nm])
                {
                    GameObject _ene = Instantiate(_EnemyPref, _pos.transform.position, _pos.transform.rotation);
                    // The enemy is parented to the point's parent, not to the point itself.
                    _ene.transform.parent = _pos.transform.parent;

                EnemWaypoint _waipoint = _ene.GetComponent<EnemWaypoint>();
                if (_waipoint != null)
                {
                    _waipoint._enemySpountPoint = _SpounPointEnemy;
                }
                _sppointacup[_nm] = true;
                    t+=1;
                }
            
            yield return null;
        }
        StopAllCoroutines();
    }
}
