using UnityEngine;

public class CursorEneble : MonoBehaviour
{
    public static GameObject _handActive;
    public GameObject _handActiveimg;
    public static bool _handActiveB;

    // Use this for initialization
    void Start()
    {
        // Object must exist at Start, and inactive objects are not found by Find.
        _handActive = GameObject.Find("handActiveRawImage");

        _handActive.SetActive(false); // stavit false
    }

    // Update is called once per frame
    void Update()
    {
        HactOn();
    }

    /// <summary>
    /// включения карины руки для 
    /// </summary>
    public static void HactOn()
    {
        if (_handActiveB)
        {
            // While the flag is set the image toggles every frame, so it blinks.
            _handActive.SetActive(!_handActive.activeSelf);
        }
        else
        {
            _handActive.SetActive(false);
        }
    }


}
