using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// On-screen button (Hand_Take): Pressed is held from pointer down to pointer up.
/// </summary>
public class FixedButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

    public bool Pressed;

    public void OnPointerDown(PointerEventData eventData)
    {
        Pressed = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        Pressed = false;
    }
}
