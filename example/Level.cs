using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The engine's part in building a level: a fresh scene with the HUD objects that the scripts look
/// up by name, and the Player (at the origin, facing +z) with the main camera at head height. The
/// example and the tests start from it.
/// </summary>
public static class Level
{
    public static GameObject Player, Cam, HandImage, ZamokIcon, ZamokELIcon, FKeyIcon;
    public static Text InfKeyText, TextInfo, HelpText;
    public static FixedButton HandTake;
    public static MenuGlav Menu;

    public static void Build()
    {
        SceneManager.LoadScene(1);
        AllScore.AllResset();
        Application.dataPath = Path.Combine(Path.GetTempPath(), "horror-scripts");
        LayerMask.names[8] = "DropDown";

        GameObject canvas = new GameObject("INFoCanvas");
        canvas.AddComponent<Canvas>();
        canvas.AddComponent<CursorEneble>();
        InfKeyText = new GameObject("InfKeyText").AddComponent<Text>();
        InfKeyText.transform.parent = canvas.transform;
        GameObject inventar = new GameObject("INVENTAR");
        inventar.AddComponent<SaveLoad>();
        inventar.AddComponent<InventDoorKeys>();
        TextInfo = new GameObject("Text_Info").AddComponent<Text>();
        TextInfo.gameObject.AddComponent<PredmetInfo>();
        HelpText = new GameObject("HelpText").AddComponent<Text>();
        HelpText.gameObject.AddComponent<HelpTextInfo>();
        HandTake = new GameObject("Hand_Take").AddComponent<FixedButton>();
        HandImage = new GameObject("handActiveRawImage");
        HandImage.transform.parent = canvas.transform;
        new GameObject("Detal_ImajKompas").AddComponent<Image>();
        Menu = new GameObject("MenuGlav").AddComponent<MenuGlav>();
        ActivHand hand = new GameObject("ActivHand").AddComponent<ActivHand>();
        hand._zamokImage = ZamokIcon = new GameObject("Zamok");
        hand._zamokELImage = ZamokELIcon = new GameObject("ZamokEL");
        hand._fKeyImage = FKeyIcon = new GameObject("FKey");

        Player = new GameObject("Player") { tag = "Player" };
        Player.AddComponent<Collider>().size = new Vector3(0.6f, 2f, 0.6f);
        Player.transform.position = new Vector3(0f, 1f, 0f);
        Player.AddComponent<FPSCharControlerPlayer>();
        Fonarik fonarik = Player.AddComponent<Fonarik>();
        fonarik._light = new GameObject("Light");
        fonarik._mask = ~0;
        Cam = new GameObject("Camera") { tag = "MainCamera" };
        Cam.transform.position = new Vector3(0f, 1.6f, 0f);
        Cam.transform.parent = Player.transform;
        Cam.AddComponent<Camera>();
        Cam.AddComponent<Animator>();
        TakePredmet take = Cam.AddComponent<TakePredmet>();
        take._MaxDistance = 3f;
        take._layerMask = ~0;
        DragDropObjects drag = Cam.AddComponent<DragDropObjects>();
        drag.offset = new GameObject("Offset").transform;
        drag.offset.position = new Vector3(0f, 1.6f, 1.5f);
        drag.offset.parent = Cam.transform;
    }

    /// <summary>Turns the player's look to a point.</summary>
    public static void Look(Vector3 point)
    {
        Cam.transform.LookAt(point);
    }
}
