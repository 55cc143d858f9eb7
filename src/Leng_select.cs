using UnityEngine;

/// <summary>
/// The game's text table, one array per language; AllScore.LangSel picks it (0 English, 1 Russian).
/// </summary>
public class Leng_select : MonoBehaviour {

    static readonly string[] _english = {
        "Key", "Door", "The door is locked", "Switch", "Electric lock",
        "Part", "Flashlight", "Health", "Save zone", "Box",
        "Press E", "Press F", "Drawer", "Cupboard", "A key is needed",
        "No power", "Take", "Open", "Close", "Progress saved"
    };

    static readonly string[] _russian = {
        "Ключ", "Дверь", "Дверь заперта", "Рубильник", "Электрозамок",
        "Деталь", "Фонарик", "Здоровье", "Зона сохранения", "Ящик",
        "Нажми E", "Нажми F", "Ящик стола", "Шкаф", "Нужен ключ",
        "Нет питания", "Взять", "Открыть", "Закрыть", "Прогресс сохранён"
    };

    public static string[] _langQestTextInfo
    {
        get { return AllScore.LangSel == 1 ? _russian : _english; }
    }
}
