using UnityEngine;

/// <summary>
/// Main menu settings; _androiOff true means desktop controls (keys E and F), false the touch buttons.
/// </summary>
public class MenuGlav : MonoBehaviour {

    public bool _androiOff = true;
}
