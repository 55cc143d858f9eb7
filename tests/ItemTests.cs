/*
 * Builds a level, places interactive objects at fixed points in view, and checks what looking,
 * pressing E or F, and holding the on-screen Hand_Take button do to the game's state. That state
 * covers the static hint flags, the key inventory, score and health, animator bools, the last clip
 * played, the HUD and the language. Each test aims the view with Level.Look and runs at least one
 * frame before giving input, so the object under the view is picked up first. Every test starts
 * from Level.Build because statics would otherwise carry over.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

[Collection("Game")]
public class ItemTests
{
    /// <summary>
    /// Ahead is 2 units in front at height 1.6, and Left and Right are 1.5 units to either side at
    /// the same depth. Sky is straight up where nothing lies, so looking there clears whatever was
    /// targeted.
    /// </summary>
    static readonly Vector3 Ahead = new Vector3(0f, 1.6f, 2f), Left = new Vector3(-1.5f, 1.6f, 2f), Right = new Vector3(1.5f, 1.6f, 2f);
    static readonly Vector3 Sky = new Vector3(0f, 10f, 0f);
    /// <summary>
    /// One short clip shared by the tests, which compare it by reference with
    /// AudioSource.lastPlayed.
    /// </summary>
    static readonly AudioClip Click = new AudioClip("click", 0.1f);

    [Fact]
    public void LookShowsTheItemsHandlerInfoAndHelp()
    {
        Level.Build();
        GameObject tool = new GameObject("Tool");
        tool.transform.position = Ahead;
        tool.AddComponent<Collider>();
        Item toolItem = tool.AddComponent<Item>();
        toolItem._choseMove = ChouseMove._Wipon;
        // Text index 0 and help index 10 show "Key" and "Press E" in language 0.
        toolItem.TextIndex = 0;
        toolItem.TextHelp = 10;
        GameObject crate = new GameObject("Crate");
        crate.transform.position = Left;
        crate.AddComponent<Collider>();
        Item crateItem = crate.AddComponent<Item>();
        crateItem._choseMove = ChouseMove._DragDrop;
        // Index -1 shows no info text. This drag-and-drop item raises the F hint instead.
        crateItem.TextIndex = -1;

        // The view starts on Ahead, so one frame is enough to target the tool.
        Engine.Run(1);
        Assert.True(ActivHand._BoolHActive);
        Assert.True(Level.TextInfo.gameObject.activeSelf);
        Assert.Equal("Key", Level.TextInfo.text);
        Assert.Equal("Press E", Level.HelpText.text);

        Level.Look(Left);
        Engine.Run(1);
        Assert.False(Level.TextInfo.gameObject.activeSelf);
        Assert.True(ActivHand._BoolFKey);

        Level.Look(Sky);
        Engine.Run(1);
        Assert.False(ActivHand._BoolHActive);
        Assert.False(ActivHand._BoolFKey);
        Assert.False(Level.TextInfo.gameObject.activeSelf);
    }

    [Fact]
    public void KeyItemOnTheHandButtonAndKeyDoorOnEGiveTheirKeys()
    {
        Level.Build();
        GameObject go = new GameObject("Key");
        go.transform.position = Ahead;
        go.AddComponent<Collider>();
        AudioSource sound = go.AddComponent<AudioSource>();
        Item key = go.AddComponent<Item>();
        key._choseMove = ChouseMove._Key;
        key.KeyIndex = 4;
        key._clipAudio = new[] { Click };
        GameObject old = new GameObject("OldKey");
        old.transform.position = Left;
        old.AddComponent<Collider>();
        KeyDoor keyDoor = old.AddComponent<KeyDoor>();
        keyDoor.keyIndex = 7;
        keyDoor._MaxDistance = 3f;
        keyDoor.KeyObj = old;
        keyDoor._handActPictures = new GameObject("Hand");

        Engine.Run(1);
        // The hand picture starts active and must be hidden while the key door is not looked at.
        Assert.False(keyDoor._handActPictures.activeSelf);
        // Pointer down, one frame, then up: a press through the on-screen button instead of E.
        Level.HandTake.OnPointerDown(new PointerEventData());
        Engine.Run(1);
        Level.HandTake.OnPointerUp(new PointerEventData());
        Assert.True(InventDoorKeys.keys[4]);
        Assert.Same(Click, sound.lastPlayed);
        // The key item must be destroyed within 12 frames, after its click.
        Engine.Run(12);
        Assert.False(go);

        Level.Look(Left);
        Engine.Run(1);
        Assert.True(keyDoor._handActPictures.activeSelf);
        Input.Press(KeyCode.E);
        Engine.Run(1);
        Assert.True(InventDoorKeys.keys[7]);
        Assert.False(old);
    }

    [Fact]
    public void AnimatedDoorOpensOnlyWithItsKey()
    {
        Level.Build();
        GameObject door = new GameObject("Door");
        door.transform.position = Ahead;
        door.AddComponent<Collider>();
        Animator anim = door.AddComponent<Animator>();
        AudioSource sound = door.AddComponent<AudioSource>();
        Item item = door.AddComponent<Item>();
        item._choseMove = ChouseMove._Moved;
        item.ZamokIndex = 2;
        item._clipAudio = new[] { new AudioClip("open", 1f), new AudioClip("close", 1f) };

        Engine.Run(1);
        Input.Press(KeyCode.E);
        // Without key 2 the press only raises the lock hint and leaves OpenClose false.
        Engine.Run(1);
        Assert.True(ActivHand._BoolZamok);
        Assert.False(anim.GetBool("OpenClose"));

        // Key 2 is granted directly. From here each E toggles OpenClose, playing clip 0 on opening
        // and clip 1 on closing.
        InventDoorKeys.keys[2] = true;
        Input.Press(KeyCode.E);
        Engine.Run(1);
        Assert.False(ActivHand._BoolZamok);
        Assert.True(anim.GetBool("OpenClose"));
        Assert.Same(item._clipAudio[0], sound.lastPlayed);
        Input.Press(KeyCode.E);
        Engine.Run(1);
        Assert.False(anim.GetBool("OpenClose"));
        Assert.Same(item._clipAudio[1], sound.lastPlayed);

        // With Invert set, the toggle drives OpenCloseInv instead.
        item.Invert = true;
        Input.Press(KeyCode.E);
        Engine.Run(1);
        Assert.True(anim.GetBool("OpenCloseInv"));

        // A held Hand_Take button toggles once a press.
        Level.HandTake.OnPointerDown(new PointerEventData());
        // OpenCloseInv was true, and two frames held must leave it false, toggled once rather than
        // twice.
        Engine.Run(2);
        Level.HandTake.OnPointerUp(new PointerEventData());
        Assert.False(anim.GetBool("OpenCloseInv"));
        // A frame with the button up between the two holds makes the next hold count as a new
        // press.
        Engine.Run(1);
        Level.HandTake.OnPointerDown(new PointerEventData());
        Engine.Run(2);
        Level.HandTake.OnPointerUp(new PointerEventData());
        Assert.True(anim.GetBool("OpenCloseInv"));
    }

    [Fact]
    public void DverOpen1OpensUnderTheMouseInRangeWithItsKey()
    {
        Level.Build();
        GameObject door = new GameObject("Door1");
        door.transform.position = Ahead;
        door.AddComponent<Collider>();
        Animator anim = door.AddComponent<Animator>();
        DverOpen1 dver = door.AddComponent<DverOpen1>();
        dver.ZamokIndex = 3;
        dver.DoorObj = door;

        // Out of range the key does nothing.
        Level.Player.transform.position = new Vector3(0f, 1f, -3f);
        InventDoorKeys.keys[3] = true;
        Engine.Run(1);
        Input.Press(KeyCode.E);
        Engine.Run(1);
        Assert.False(anim.GetBool("OpenClose"));

        // From the origin the door is about 2 units away. Looking away and back makes the view
        // target the door again, and without the key that raises the lock hint.
        Level.Player.transform.position = new Vector3(0f, 1f, 0f);
        InventDoorKeys.keys[3] = false;
        Level.Look(Sky);
        Engine.Run(1);
        Level.Look(Ahead);
        Engine.Run(1);
        Assert.True(ActivHand._BoolZamok);

        // With the key, the same look sequence followed by E opens it.
        InventDoorKeys.keys[3] = true;
        Level.Look(Sky);
        Engine.Run(1);
        Level.Look(Ahead);
        Engine.Run(1);
        Input.Press(KeyCode.E);
        Engine.Run(1);
        Assert.True(anim.GetBool("OpenClose"));
    }

    [Fact]
    public void CupboardDoorAndDrawerOpenAndClose()
    {
        Level.Build();
        GameObject door = new GameObject("CupboardDoor");
        door.transform.position = Ahead;
        door.AddComponent<Collider>();
        door.AddComponent<AudioSource>();
        SkaffDoorOpen cupboard = door.AddComponent<SkaffDoorOpen>();
        cupboard._door = true;
        cupboard.ZamokIndex = 4;
        cupboard._audioClip = new[] { Click, Click };
        GameObject drawer = new GameObject("Drawer");
        drawer.transform.position = Left;
        drawer.AddComponent<Collider>();
        drawer.AddComponent<AudioSource>();
        SkaffDoorOpen box = drawer.AddComponent<SkaffDoorOpen>();
        box._audioClip = new[] { Click, Click };
        Quaternion shut = door.transform.rotation;

        Engine.Run(1);
        Input.Press(KeyCode.E);
        Engine.Run(1);
        Assert.True(ActivHand._BoolZamok);
        // While locked, the door has not turned at all after 20 frames.
        Engine.Run(20);
        Assert.Equal(0f, Quaternion.Angle(shut, door.transform.rotation));

        InventDoorKeys.keys[4] = true;
        Input.Press(KeyCode.E);
        Engine.Run(20);
        // With key 4 the door swings about 90 degrees in 20 frames (90 to 92 accepted) and sets
        // _open. A second E brings it back to within half a degree.
        Assert.InRange(Quaternion.Angle(shut, door.transform.rotation), 90f, 92f);
        Assert.True(cupboard._open);
        Input.Press(KeyCode.E);
        Engine.Run(20);
        Assert.InRange(Quaternion.Angle(shut, door.transform.rotation), 0f, 0.5f);
        Assert.False(cupboard._open);

        // The drawer leaves _door false, so it slides along z: from 2 out to about 2.56 when open,
        // and back to between 1.92 and 2.01 when closed.
        Level.Look(Left);
        Engine.Run(1);
        Input.Press(KeyCode.E);
        Engine.Run(20);
        Assert.InRange(drawer.transform.position.z, 2.55f, 2.57f);
        Input.Press(KeyCode.E);
        Engine.Run(20);
        Assert.InRange(drawer.transform.position.z, 1.92f, 2.01f);
        Assert.False(box._open);

        // It switches itself off 4 s after the look leaves it.
        Level.Look(Sky);
        Engine.Run(1);
        // Still enabled one frame after the look leaves it, it must be switched off within 200
        // more frames.
        Assert.True(box.enabled);
        Engine.Run(200);
        Assert.False(box.enabled);
    }

    [Fact]
    public void CupboardRules_NotCloseColliderOffAndABodyInTheWay()
    {
        Level.Build();
        SkaffDoorOpen[] doors = new SkaffDoorOpen[3];
        Vector3[] places = { Ahead, Left, Right };
        for (int i = 0; i < 3; i++)
        {
            GameObject go = new GameObject("Door" + i);
            go.transform.position = places[i];
            go.AddComponent<Collider>();
            go.AddComponent<AudioSource>();
            doors[i] = go.AddComponent<SkaffDoorOpen>();
            doors[i]._door = true;
            doors[i]._audioClip = new[] { Click, Click };
        }
        // Door 0 must stay open after a second E. Door 1's collider is a trigger, so in the stub
        // physics any box overlapping it sends OnTriggerEnter to both objects, rigidbody or not.
        // Door 2 must disable its collider once opened.
        doors[0]._notClose = true;
        doors[1].GetComponent<Collider>().isTrigger = true;
        doors[2]._colliderOff = true;

        Engine.Run(1);
        Input.Press(KeyCode.E);
        Engine.Run(20);
        Input.Press(KeyCode.E);
        Engine.Run(20);
        // After being opened and pressed again, door 0 is still 90 to 92 degrees from its start.
        Assert.InRange(Quaternion.Angle(Quaternion.Euler(0f, 0f, 0f), doors[0].transform.rotation), 90f, 92f);

        Level.Look(Left);
        Engine.Run(1);
        Input.Press(KeyCode.E);
        Engine.Run(3);
        // A unit box is dropped right onto door 1 three frames into its swing. The door must stop
        // between 20 and 30 degrees and still count as open.
        new GameObject("Body").AddComponent<Collider>().transform.position = Left;
        Engine.Run(20);
        Assert.InRange(Quaternion.Angle(Quaternion.Euler(0f, 0f, 0f), doors[1].transform.rotation), 20f, 30f);
        Assert.True(doors[1]._open);

        Level.Look(Right);
        Engine.Run(1);
        Input.Press(KeyCode.E);
        Engine.Run(20);
        Assert.False(doors[2].GetComponent<Collider>().enabled);
    }

    [Fact]
    public void SwitchPowersTheElectricLock()
    {
        Level.Build();
        GameObject panel = new GameObject("Switch");
        panel.transform.position = Left;
        panel.AddComponent<Collider>();
        Animator lever = panel.AddComponent<Animator>();
        panel.AddComponent<AudioSource>();
        Item switchItem = panel.AddComponent<Item>();
        // The switch holds key index 6, the same index the electric cupboard is locked with.
        switchItem._choseMove = ChouseMove.ElShit;
        switchItem.KeyIndex = 6;
        GameObject door = new GameObject("ElectricDoor");
        door.transform.position = Ahead;
        door.AddComponent<Collider>();
        door.AddComponent<AudioSource>();
        door.AddComponent<Item>()._choseMove = ChouseMove.Electr_zamok;
        SkaffDoorOpen cupboard = door.AddComponent<SkaffDoorOpen>();
        cupboard._door = true;
        cupboard.ZamokIndex = 6;
        cupboard._audioClip = new[] { Click, Click };

        Engine.Run(1);
        Input.Press(KeyCode.E);
        Engine.Run(1);
        // Without power, E raises the electric-lock hint and the door stays shut.
        Assert.True(ActivHand._BoolZamokEL);
        Engine.Run(20);
        Assert.False(cupboard._open);

        Level.Look(Left);
        Engine.Run(1);
        Input.Press(KeyCode.E);
        Engine.Run(1);
        // E on the switch sets key 6 and the lever's on_vkl.
        Assert.True(InventDoorKeys.keys[6]);
        Assert.True(lever.GetBool("on_vkl"));

        Level.Look(Ahead);
        Engine.Run(1);
        Input.Press(KeyCode.E);
        Engine.Run(20);
        // Once powered, E on the door opens it.
        Assert.True(cupboard.enabled);
        Assert.True(cupboard._open);

        Level.Look(Left);
        Engine.Run(1);
        Input.Press(KeyCode.E);
        Engine.Run(1);
        // A second E on the switch cuts power again, clearing key 6 and on_vkl.
        Assert.False(InventDoorKeys.keys[6]);
        Assert.False(lever.GetBool("on_vkl"));

        // A held Hand_Take button switches it once.
        Level.HandTake.OnPointerDown(new PointerEventData());
        Engine.Run(2);
        Level.HandTake.OnPointerUp(new PointerEventData());
        // From off, a single two-frame hold turns it back on.
        Assert.True(InventDoorKeys.keys[6]);
    }

    [Fact]
    public void PartsAreCountedAndTheCompassFindsTheNearest()
    {
        Level.Build();
        GameObject part = new GameObject("Part") { tag = "KeyNight" };
        part.transform.position = Ahead;
        part.AddComponent<Collider>();
        part.AddComponent<AudioSource>();
        part.AddComponent<Item>()._choseMove = ChouseMove._KeyLevel;
        // A second part 40 units away, with no collider. Only the near part can be picked up, but
        // both count as parts on the level.
        new GameObject("FarPart") { tag = "KeyNight" }.transform.position = new Vector3(0f, 1f, 40f);
        InfoDetaleOnLevel info = new GameObject("Info").AddComponent<InfoDetaleOnLevel>();
        Kompas kompas = Level.Player.AddComponent<Kompas>();
        // The compass gets a range of 10 and a 30-degree cone.
        kompas._mindistans = 10f;
        kompas._angleLook = 30f;
        Image icon = GameObject.Find("Detal_ImajKompas").GetComponent<Image>();

        Engine.Run(2);
        Assert.Equal(2, info._infoDetalOnLev);
        // Facing +z, the icon must show at least partly. Turned 90 degrees away, its alpha must
        // drop to 0.
        Assert.True(icon.color.a > 0.3f);
        Level.Player.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
        Engine.Run(1);
        Assert.Equal(0f, icon.color.a);

        Level.Player.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
        Level.Look(Ahead);
        Engine.Run(1);
        Input.Press(KeyCode.E);
        // Taking the near part scores 1, removes it and lowers the level count to 1. The only part
        // left is 40 units off, and the icon must stay hidden.
        Engine.Run(15);
        Assert.Equal(1, AllScore._leveldetaleGet);
        Assert.False(part);
        Assert.Equal(1, info._infoDetalOnLev);
        Assert.Equal(0f, icon.color.a);
    }

    [Fact]
    public void HealthPickupsStopAtThree()
    {
        Level.Build();
        GameObject pill = new GameObject("Pill");
        pill.transform.position = Ahead;
        pill.AddComponent<Collider>();
        AudioSource sound = pill.AddComponent<AudioSource>();
        Item item = pill.AddComponent<Item>();
        item._choseMove = ChouseMove._HelthPluss;
        item._clipAudio = new[] { new AudioClip("heal", 0.1f), new AudioClip("refuse", 0.1f) };
        GameObject big = new GameObject("BigHealth");
        big.transform.position = new Vector3(0f, 1f, -3f);
        big.AddComponent<Collider>().isTrigger = true;
        AudioSource bigSound = big.AddComponent<AudioSource>();
        HelthPlussBig refill = big.AddComponent<HelthPlussBig>();
        refill._auCristal = Click;
        refill._destroyOn = true;

        Engine.Run(1);
        // Health starts at 3 here, so the pill refuses: clip 1 plays and the pill stays.
        Input.Press(KeyCode.E);
        Engine.Run(10);
        Assert.Equal(3, AllScore.CurentPlayerHelth);
        Assert.Same(item._clipAudio[1], sound.lastPlayed);
        Assert.True(pill);

        AllScore.CurentPlayerHelth = 2;
        // From 2 the pill heals to 3, plays clip 0 and is gone within 25 frames.
        Input.Press(KeyCode.E);
        Engine.Run(25);
        Assert.Equal(3, AllScore.CurentPlayerHelth);
        Assert.Same(item._clipAudio[0], sound.lastPlayed);
        Assert.False(pill);

        // A held Hand_Take button takes one point from a pill.
        GameObject pill2 = new GameObject("Pill2");
        pill2.transform.position = Left;
        pill2.AddComponent<Collider>();
        pill2.AddComponent<AudioSource>();
        Item item2 = pill2.AddComponent<Item>();
        item2._choseMove = ChouseMove._HelthPluss;
        item2._clipAudio = item._clipAudio;
        // From 1, three frames of holding must add exactly one point.
        AllScore.CurentPlayerHelth = 1;
        Level.Look(Left);
        Engine.Run(1);
        Level.HandTake.OnPointerDown(new PointerEventData());
        Engine.Run(3);
        Level.HandTake.OnPointerUp(new PointerEventData());
        Assert.Equal(2, AllScore.CurentPlayerHelth);

        AllScore.CurentPlayerHelth = 1;
        // The big refill's collider is a trigger, so moving onto it brings health from 1 to 3,
        // plays its clip and removes it, because _destroyOn is set.
        Level.Player.transform.position = big.transform.position;
        Engine.Run(15);
        Assert.Equal(3, AllScore.CurentPlayerHelth);
        Assert.Same(Click, bigSound.lastPlayed);
        Assert.False(big);
    }

    [Fact]
    public void FlashlightPickupTurnsTheLightOn()
    {
        Level.Build();
        GameObject torch = new GameObject("Torch");
        torch.transform.position = Ahead;
        torch.AddComponent<Collider>();
        torch.AddComponent<Item>()._choseMove = ChouseMove._Fanarik;
        Fonarik fonarik = Level.Player.GetComponent<Fonarik>();
        // The light object starts off. Picking up the torch must count one flashlight and turn
        // both the flag and the object on.
        fonarik._light.SetActive(false);

        Engine.Run(1);
        Input.Press(KeyCode.E);
        Engine.Run(1);
        Assert.Equal(1, AllScore.Fanaric);
        Assert.True(fonarik._fonarik_light);
        Assert.True(fonarik._light.activeSelf);
        Assert.False(torch);
    }

    [Fact]
    public void DragAndDropCarriesAndThrows()
    {
        Level.Build();
        // A half-unit box on layer 8, 2.5 ahead at eye height, without gravity so it stays put
        // until grabbed.
        GameObject box = new GameObject("Box") { layer = 8 };
        box.transform.position = new Vector3(0f, 1.6f, 2.5f);
        box.AddComponent<Collider>().size = new Vector3(0.5f, 0.5f, 0.5f);
        Rigidbody body = box.AddComponent<Rigidbody>();
        body.useGravity = false;
        DragDropObjects drag = Level.Cam.GetComponent<DragDropObjects>();
        // Puts the box back in front, still and weightless, because the stub physics keeps moving
        // a non-kinematic body between checks.
        void Hold()
        {
            box.transform.position = new Vector3(0f, 1.6f, 2.5f);
            body.velocity = Vector3.zero;
            body.useGravity = false;
        }

        Engine.Run(1);
        Input.Press(KeyCode.F);
        // F grabs the box, and 30 frames later it sits within 0.05 of the hold point.
        Engine.Run(30);
        Assert.True(drag.Grab);
        Assert.True(Vector3.Distance(box.transform.position, drag.offset.position) < 0.05f);
        // F again throws it: gravity comes back on and it flies at 9 to 11 along z.
        Input.Press(KeyCode.F);
        Engine.Run(1);
        Assert.False(drag.Grab);
        Assert.True(body.useGravity);
        Assert.InRange(body.velocity.z, 9f, 11f);

        // After a look-away drop, looking back takes nothing until F is pressed.
        Hold();
        Input.Press(KeyCode.F);
        Engine.Run(1);
        Assert.True(drag.Grab);
        // Looking at the sky drops the box. Looking back at it must not grab it again until F is
        // pressed.
        Level.Look(Sky);
        Engine.Run(1);
        Assert.False(drag.Grab);
        Level.Look(Ahead);
        Hold();
        Engine.Run(1);
        Assert.False(drag.Grab);
        Input.Press(KeyCode.F);
        Engine.Run(1);
        Assert.True(drag.Grab);

        // On touch the button grabs; looking at nothing drops it.
        Level.Menu._androiOff = false;
        Level.Look(Sky);
        Engine.Run(1);
        Level.Look(Ahead);
        Hold();
        drag.Pushbattn();
        Engine.Run(1);
        Assert.True(drag.Grab);
        Level.Look(Sky);
        Engine.Run(1);
        Assert.False(drag.Grab);
        Assert.False(drag._pushbt);
    }

    [Fact]
    public void HintFlagsReachTheHud()
    {
        Level.Build();
        // TakePredmet is switched off so the flags set below are not overwritten by the look
        // check.
        Level.Cam.GetComponent<TakePredmet>().enabled = false;
        ActivHand._BoolHActive = ActivHand._BoolZamok = ActivHand._BoolZamokEL = ActivHand._BoolFKey = true;
        Engine.Run(2);
        // The hand image blinks, so its state one frame later must differ.
        bool shown = Level.HandImage.activeSelf;
        Engine.Run(1);
        Assert.NotEqual(shown, Level.HandImage.activeSelf);
        Assert.True(Level.ZamokIcon.activeSelf && Level.ZamokELIcon.activeSelf && Level.FKeyIcon.activeSelf);

        // With all flags down, every icon must be hidden within two frames.
        ActivHand._BoolHActive = ActivHand._BoolZamok = ActivHand._BoolZamokEL = ActivHand._BoolFKey = false;
        Engine.Run(2);
        Assert.False(Level.HandImage.activeSelf || Level.ZamokIcon.activeSelf || Level.ZamokELIcon.activeSelf || Level.FKeyIcon.activeSelf);
    }

    [Fact]
    public void TextsFollowTheLanguage()
    {
        Level.Build();
        GameObject tool = new GameObject("Tool");
        tool.transform.position = Ahead;
        tool.AddComponent<Collider>();
        tool.AddComponent<Item>().TextHelp = 10;
        try
        {
            Engine.Run(1);
            Assert.Equal("Key", Level.TextInfo.text);
            // Language 1 changes both texts on the next frame.
            AllScore.LangSel = 1;
            Engine.Run(1);
            Assert.Equal("Ключ", Level.TextInfo.text);
            Assert.Equal("Нажми E", Level.HelpText.text);
        }
        finally
        {
            // LangSel is static and would otherwise carry into later tests.
            AllScore.LangSel = 0;
        }
    }
}
