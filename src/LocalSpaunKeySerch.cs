/*
 * Spawns one key prefab at a random spawn point, after writing _keyIndex into the prefab's Item.
 * The points come from the inspector or, if empty, from children tagged _tag under the object
 * named _keyZonName. The key appears only when that zone object exists and is active. The zone is
 * looked up again on each SpounLocal call, so the method can be called again later.
 */
using UnityEngine;
using System.Linq;

public class LocalSpaunKeySerch : MonoBehaviour {

    public string _keyZonName;
    public GameObject GoPrefab;
    public int _keyIndex;

    public string _remark;
    [Space(20)]
    public Transform[] _keySpounPoint;

    bool[] _spPoint;

    Item _item;

    public string _tag = "KeySpPoint";




    // Use this for initialization
    void Start () {
        // The tagged-children search runs only when no points were set in the inspector.
        if (_keySpounPoint.Length <= 0)
        {
            GameObject _keyZon = GameObject.Find(_keyZonName);
            if (_keyZon != null)
            {
                _keySpounPoint = GetChildsWithTag(_keyZon.transform, _tag);
            }

        }


            SpounLocal();

        



    }
	
	// Update is called once per frame
	void Update () {
		
	}
    public Transform[] GetChildsWithTag(Transform parent, string tag)
    {
        // GetComponentsInChildren also returns the parent's own Transform and leaves out inactive
        // children.
        return parent.GetComponentsInChildren<Transform>().Where(t => t.tag == tag).ToArray();
    }


    public void SpounLocal()
    {
        GameObject _keyZon = GameObject.Find(_keyZonName);
        // Set before the zone check, so the prefab gets the index even when no key is spawned.
        _item = GoPrefab.GetComponent<Item>();
        _item.KeyIndex = _keyIndex;
        if (_keyZon != null)
        { 
            if (_keyZon.activeSelf == true)
			{
				// The upper bound is exclusive, so each of the points can be chosen.
				int _nm=Random.Range (0,_keySpounPoint.Length);
				Transform _point = _keySpounPoint [_nm];

				GameObject go = Instantiate(GoPrefab,_point.transform.position, _point.transform.rotation);
				go.transform.parent = _point.transform;

			}

        }
    }
}
