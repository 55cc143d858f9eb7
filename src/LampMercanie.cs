/*
 * Flickers a light and its lamp object by drawing a random integer from 0 to 1999 each frame and
 * comparing it with speed. revers swaps which side of the comparison means on.
 */
using UnityEngine;

public class LampMercanie : MonoBehaviour
{
    public GameObject Point_Lite;
    public int speed = 200;

    public GameObject _lampcolor;
    public bool revers =false;

    private int _rang;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        _rang = Random.Range(0, 2000);
        if (!revers)
        {
            reversOn();
        }
        else
        {
            reversOff();
        }

    }
    private void reversOn()
    {
        // With speed 200, 1800 of the 2000 possible values light the lamp, so about 90 percent of
        // frames show it lit; revers inverts that.
        if (_rang >= speed)
        {
            Point_Lite.SetActive(true);
            _lampcolor.SetActive(true);
        }
        else
        {
            Point_Lite.SetActive(false);
            _lampcolor.SetActive(false);
        }

    }

    private void reversOff()
    {
        if (_rang >= speed)
        {
            Point_Lite.SetActive(false);
            _lampcolor.SetActive(false);
        }
        else
        {
            Point_Lite.SetActive(true);
            _lampcolor.SetActive(true);
        }
    }


}
