/*
 * Stamps _keyIndex onto the prefab's Item, then spawns one copy at a random point from SpounPoint,
 * parented to that point.
 */
using UnityEngine;

public class LocalSpaunKEY : MonoBehaviour {

	public GameObject GoPrefab;
    public int _keyIndex;

	public GameObject[] SpounPoint;

    bool[] _spPoint;

  Item _item;

    // Use this for initialization
    void Start () {

        _item = GoPrefab.GetComponent<Item>();
        // This writes to the prefab's own component, so the spawned copy carries the index.
        _item.KeyIndex = _keyIndex;



        SpounLocal();




    }
	
	// Update is called once per frame
	void Update () {
		
	}


	void SpounLocal()
	{
		// The integer Random.Range excludes its upper bound, so every array index can be picked.
		int _nm=Random.Range (0,SpounPoint.Length);
		GameObject _point = SpounPoint [_nm];





		GameObject go = Instantiate(GoPrefab,_point.transform.position, _point.transform.rotation);
		go.transform.parent = _point.transform;

	}
}
