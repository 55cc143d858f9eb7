/*
 * Scatters _amtDetale copies of a part prefab over distinct spawn points, placing one attempt
 * every 0.1 seconds. The points come from the inspector or, if none are set, from the children
 * tagged _tag under the object named _keyZonName. Spawning happens only when that zone object is
 * found and active. Each copy is parented to its point.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class DetalSpoun : MonoBehaviour {

    public string _keyZonName;
    public GameObject _detalePref;
    public int _amtDetale;

    
    public string _remark;
    [Space(20)]
    public Transform[] _detalSpounPoint;

    public bool _spounOk;

    bool[] _sppointacup;

    public string _tag = "KeySpPoint";



    void Start()
    {

        // Looks up the points only when the inspector list is empty; a filled list is used as
        // given.
        if (_detalSpounPoint.Length <= 0)
        {
            GameObject _keyZon = GameObject.Find(_keyZonName);
            if (_keyZon != null)
            {
                _detalSpounPoint = GetChildsWithTag(_keyZon.transform, _tag);
            }

        }
        SpreadDetale();

    }
    public Transform[] GetChildsWithTag(Transform parent, string tag)
    {
        // GetComponentsInChildren includes the parent itself and skips inactive children. The
        // parent is kept only if it carries the tag too.
        return parent.GetComponentsInChildren<Transform>().Where(t => t.tag == tag).ToArray();
    }


    public void SpreadDetale()
    {
        GameObject _keyZon = GameObject.Find(_keyZonName);
        // Even with points set in the inspector, nothing spawns unless the named zone exists and
        // is active.
        if (_keyZon != null)
        {
            if (_keyZon.activeSelf == true)
            {
                if (_detalSpounPoint.Length <= 0)
                {
                    return;
                }
                // Clamps the count so every copy can get its own point, which lets the loop end.
                // For example, 5 requested with 3 points gives 3 copies.
                if (_amtDetale > _detalSpounPoint.Length)
                {
                    _amtDetale = _detalSpounPoint.Length;
                }

                StartCoroutine(SpounDetale());
            }

        }


    }

    IEnumerator SpounDetale()
    {
        // Tracks which points already hold a copy, so none gets two.
        _sppointacup = new bool[_detalSpounPoint.Length];
        int tm = 0;
        while (tm < _amtDetale)
        {

            // A roll that lands on a taken point still waits 0.1 s, so filling most of the points
            // can take many rolls.
            int _nm = Random.Range(0, _detalSpounPoint.Length);
            Transform _pos = _detalSpounPoint[_nm];
            if (_sppointacup[_nm] == false)
            {
                GameObject go = Instantiate(_detalePref, _pos.transform.position, _pos.transform.rotation);
                go.transform.parent = _pos.transform;
                _sppointacup[_nm] = true;
                tm++;
            }

            yield return new WaitForSeconds(0.1f);
        }


        StopAllCoroutines();

    }
}
