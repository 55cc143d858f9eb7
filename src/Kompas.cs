/*
 * Fades a UI compass icon in as this object nears and faces the closest KeyNight-tagged object.
 * Each physics step it finds all such objects, picks the nearest, and sets the image alpha from
 * distance and view angle. Outside _angleLook or _mindistans, the icon is transparent.
 */
using UnityEngine;
using UnityEngine.UI;

public class Kompas : MonoBehaviour {
    public float KoDistance;
    public GameObject go;
    private Image _imag;
    public float _mindistans;
    public float _angleLook;
    private float _alpha;
    GameObject[] _KeyN;
	// Use this for initialization
	void Start () {
        // Requires an object named Detal_ImajKompas with an Image; Start hides it.
        _imag =GameObject.Find("Detal_ImajKompas").GetComponent<Image>();
        _imag.color = new Color(1, 1, 1, 0);
	}
	
	// Update is called once per frame
	void FixedUpdate () {
        
        SerchDet();
	}
    /// <summary>
    /// поиск детали
    /// </summary>
    void SerchDet()
    {
            // Searches by tag every physics step; no KeyNight objects hides the icon.
            _KeyN = GameObject.FindGameObjectsWithTag("KeyNight");
        if (_KeyN == null || _KeyN.Length == 0)
        {
            _imag.color = new Color(1, 1, 1, 0);
            return;
        }
            Debug.Log(_KeyN.Length);
            // Seeds the minimum with element 0, so the loop replaces it only when a closer object
            // appears.
            KoDistance = Vector3.Distance(_KeyN[0].transform.position, transform.position);
            go = _KeyN[0];
            for (int i = 0; i < _KeyN.Length; i++)
            {
                float _distans = Vector3.Distance(_KeyN[i].transform.position, transform.position);
                if (KoDistance > _distans)
                {
                    KoDistance = _distans;
                    go = _KeyN[i];
                }

            }
            Quaternion newRot = Quaternion.LookRotation(go.transform.position - transform.position);
            //высчитываем угол на который надо повернуть объект.
            float angle = Quaternion.Angle(transform.rotation, newRot);

            if (angle < _angleLook)
            {
                if (KoDistance < _mindistans)
                {
                    // Each factor falls linearly to 0 at its limit, and the smaller one wins. With
                    // _mindistans 10 at distance 4, alpX is 0.6; with _angleLook 30 at angle 15,
                    // alpY is 0.5; so alpha is 0.5.
                    float _alpX = 1 - (1 / _mindistans) * KoDistance;
                    float _alpY = 1 - (1 / _angleLook) * angle;
                    _alpha = _alpX < _alpY ? _alpX : _alpY;
                    _imag.color = new Color(255, 255, 255, _alpha);
                }
                else
                {
                    _imag.color = new Color(1, 1, 1, 0);

                }
            }
            else
            {
                _imag.color = new Color(1, 1, 1, 0);
            }
        
        
    }

}
