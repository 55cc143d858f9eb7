using UnityEngine;

/// <summary>
/// Hint flags set by the items and doors under the look; each frame they reach the HUD.
/// </summary>
public class ActivHand : MonoBehaviour {

    public static bool _BoolHActive;
    public static bool _BoolZamok;
    public static bool _BoolZamokEL;
    public static bool _BoolFKey;

    public GameObject _zamokImage;
    public GameObject _zamokELImage;
    public GameObject _fKeyImage;

    void Update()
    {
        // The hand picture blinks through CursorEneble; the other icons follow their flags.
        CursorEneble._handActiveB = _BoolHActive;
        _zamokImage.SetActive(_BoolZamok);
        _zamokELImage.SetActive(_BoolZamokEL);
        _fKeyImage.SetActive(_BoolFKey);
    }
}
