using UnityEngine;
using System.Linq;

/// <summary>
/// Spawns one key at a random tagged point under the zone object, but only while that zone is
/// active.
/// </summary>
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
        // An empty inspector list is filled from the zone's children carrying _tag.
        if (_keySpounPoint.Length <= 0)
        {
            GameObject _area51 = GameObject.Find(_keyZonName);
            if (_area51 != null)
            {
                _keySpounPoint = GetChildsWithTag(_area51.transform, _tag);
            }

        }


            SpounLocal();

        



    }
	
	// Update is called once per frame
	void Update () {
		
	}
    public Transform[] GetChildsWithTag(Transform parent, string tag)
    {
        return parent.GetComponentsInChildren<Transform>().Where(t => t.tag == tag).ToArray();
    }


    public void SpounLocal()
    {
        GameObject _area51 = GameObject.Find(_keyZonName);
        _item = GoPrefab.GetComponent<Item>();
        // This sets the index on the prefab before instantiating, so the copy inherits it.
        _item.KeyIndex = _keyIndex;
        if (_area51 != null)
        { 
            if (_area51.activeSelf == true)
			{
				// With no points found, Random.Range returns 0 and the index access throws.
				int _nm=Random.Range (0,_keySpounPoint.Length);
				Transform _go = _keySpounPoint [_nm];

				GameObject go = Instantiate(GoPrefab,_go.transform.position, _go.transform.rotation);
				go.transform.parent = _go.transform;

			}

        }
    }
}
