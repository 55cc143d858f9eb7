/// <summary>
/// What an Item does when it is looked at; TakePredmet calls the matching handler.
/// </summary>
public enum ChouseMove
{
    _Wipon,
    _Moved,
    _Key,
    _Fanarik,
    _SaveZone,
    _KeyLevel,
    _HelthPluss,
    Electr_zamok,
    ElShit,
    _DragDrop
}
