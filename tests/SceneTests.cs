/*
 * Tests scene behaviours: item spawners, sounds, objects kept across a scene load, and several
 * per-frame visual and physics effects. Each test builds the level and adds GameObjects carrying
 * the components under test, with their fields set by hand. It then runs the engine for a set
 * number of frames. The asserts check positions, rotations, active flags, last played clips or
 * captured console output. Sharing the "Game" collection with SaveTests keeps the two classes from
 * running in parallel over the same static state.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[Collection("Game")]
public class SceneTests
{
    [Fact]
    public void ItemSpawnersPlacePartsAndKeys()
    {
        Level.Build();
        GameObject part = Engine.Prefab("Part");
        // Parts are tagged KeyNight so the placed ones can be found by tag afterwards.
        part.tag = "KeyNight";
        GameObject key = Engine.Prefab("Key");
        key.AddComponent<Item>();
        GameObject parts = new GameObject("Parts"), keys = new GameObject("Keys");
        GameObject[] spots = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            spots[i] = new GameObject("Spot" + i) { tag = "KeySpPoint" };
            spots[i].transform.position = new Vector3(i * 3f, 1f, 10f);
            // Spots 0 and 1 go under Parts, 2 and 3 under Keys, and 4 and 5 stay at the root.
            spots[i].transform.parent = (i < 2 ? parts : i < 4 ? keys : null)?.transform;
        }
        DetalSpoun detal = new GameObject("DetalSpoun").AddComponent<DetalSpoun>();
        detal._keyZonName = "Parts";
        detal._detalePref = part;
        // Three parts are asked for, but Parts holds only two spots. The test expects two placed
        // parts at two distinct x values, so no spot is used twice.
        detal._amtDetale = 3;
        LocalSpaunKEY local = new GameObject("LocalKey").AddComponent<LocalSpaunKEY>();
        local.GoPrefab = key;
        local._keyIndex = 9;
        // This spawner gets spots 4 and 5 directly and should leave exactly one key with index 9
        // under one of them.
        local.SpounPoint = new[] { spots[4], spots[5] };
        LocalSpaunKeySerch serch = new GameObject("KeySerch").AddComponent<LocalSpaunKeySerch>();
        // This one reaches its spots through the Keys object and should leave one key with index
        // 11 there.
        serch._keyZonName = "Keys";
        serch.GoPrefab = key;
        serch._keyIndex = 11;
        // OffKeys is inactive. The single-key check over spots 4 and 5 expects the spawner naming
        // it to add nothing under spot 5.
        new GameObject("OffKeys").SetActive(false);
        LocalSpaunKeySerch off = new GameObject("OffSerch").AddComponent<LocalSpaunKeySerch>();
        off._keyZonName = "OffKeys";
        off.GoPrefab = key;
        off._keySpounPoint = new[] { spots[5].transform };

        Engine.Run(100);
        GameObject[] placed = GameObject.FindGameObjectsWithTag("KeyNight");
        Assert.Equal(2, placed.Length);
        Assert.Equal(2, placed.Select(p => p.transform.position.x).Distinct().Count());
        Item[] localKeys = spots.Skip(4).SelectMany(s => s.transform.GetComponentsInChildren<Item>()).ToArray();
        Assert.Equal(9, Assert.Single(localKeys).KeyIndex);
        Assert.Equal(11, Assert.Single(keys.transform.GetComponentsInChildren<Item>()).KeyIndex);
    }

    [Fact]
    public void SoundsPlayTheirClips()
    {
        Level.Build();
        AudioClip danger = new AudioClip("danger", 1f), chime = new AudioClip("chime", 1f), drop = new AudioClip("drop", 1f);
        GameObject speaker = new GameObject("Audio");
        AudioSource source = speaker.AddComponent<AudioSource>();
        ALLAudio all = speaker.AddComponent<ALLAudio>();
        all._DengerClip = danger;
        // Only index 2 of the chime array holds a clip.
        all._clockchime = new[] { null, null, chime };
        AudioSource[] boxSounds = new AudioSource[2];
        for (int i = 0; i < 2; i++)
        {
            GameObject box = new GameObject("Crate" + i);
            // Crates drop from height 3 at z 0 and z 5; only the one at z 5 has the floor beneath
            // it.
            box.transform.position = new Vector3(0f, 3f, i * 5f);
            box.AddComponent<Collider>().size = new Vector3(0.5f, 0.5f, 0.5f);
            box.AddComponent<Rigidbody>();
            boxSounds[i] = box.AddComponent<AudioSource>();
            box.AddComponent<VolumeDropBox>()._dropAudio = drop;
        }
        GameObject floor = new GameObject("Floor");
        floor.transform.position = new Vector3(0f, 0f, 5f);
        floor.AddComponent<Collider>().size = new Vector3(2f, 0.2f, 2f);

        Engine.Run(1);
        // DengClip is expected to play _DengerClip while audioDangeros is true and to stop the
        // source once it is false.
        all.audioDangeros = true;
        all.DengClip();
        Assert.True(source.isPlaying);
        Assert.Same(danger, source.lastPlayed);
        all.audioDangeros = false;
        all.DengClip();
        Assert.False(source.isPlaying);
        // The test expects 1 and 5 to play nothing and 2 to play the clip stored at index 2.
        all.ClockChime(1);
        all.ClockChime(5);
        Assert.False(source.isPlaying);
        all.ClockChime(2);
        Assert.Same(chime, source.lastPlayed);

        // One crate falls through the player, the other onto the floor.
        Engine.Run(50);
        // Only a landing on the floor is expected to play the drop clip.
        Assert.Null(boxSounds[0].lastPlayed);
        Assert.Same(drop, boxSounds[1].lastPlayed);
    }

    [Fact]
    public void KeptObjectsSurviveALoadAndLaterCopiesGo()
    {
        Level.Build();
        // The same four objects are made before and after the load, so each kept component meets a
        // second copy of itself.
        Func<GameObject[]> make = () => new[] { new GameObject("Music"), new GameObject("Menu"), new GameObject("KeptPlayer"), new GameObject("Inventory") };
        GameObject[] first = make();
        first[0].AddComponent<DontDestrMusick>();
        first[1].AddComponent<DontDestroyMenu>();
        first[2].AddComponent<DontDestroyPlayer>();
        first[3].AddComponent<DontDestroyInventory>();
        // Copies created after loading scene 2 are expected gone after one frame, while the
        // originals stay.
        SceneManager.LoadScene(2);
        GameObject[] later = make();
        later[0].AddComponent<DontDestrMusick>();
        later[1].AddComponent<DontDestroyMenu>();
        later[2].AddComponent<DontDestroyPlayer>();
        later[3].AddComponent<DontDestroyInventory>();
        Engine.Run(1);
        Assert.All(first, g => Assert.True(g));
        Assert.All(later, g => Assert.False(g));
        // The survivors are destroyed so later tests in the collection don't find them.
        foreach (GameObject g in first) UnityEngine.Object.Destroy(g);
        Engine.Run(1);
    }

    [Fact]
    public void SceneEffectsFlickerBobTurnPushAndLog()
    {
        Level.Build();
        LampMercanie lamp = new GameObject("Lamp").AddComponent<LampMercanie>();
        lamp.Point_Lite = new GameObject("PointLight");
        lamp._lampcolor = new GameObject("LampColor");
        // With speed 2000, both lamp objects are expected inactive after the 31 frames below.
        lamp.speed = 2000;
        GameObject crystal = new GameObject("Crystal");
        MoveKristal bob = crystal.AddComponent<MoveKristal>();
        bob._obMove = crystal;
        // The crystal starts at the origin with _Up of 1. Its tracked peak must fall between 1 and
        // 1.21, and it must end lower than that peak, so it bobs rather than rising for good.
        bob._Up = 1f;
        PredmetRotate spin = new GameObject("Spin").AddComponent<PredmetRotate>();
        GameObject vase = new GameObject("Vase");
        vase.transform.position = new Vector3(0f, 1.6f, 2f);
        vase.AddComponent<Collider>();
        Rigidbody body = vase.AddComponent<Rigidbody>();
        // Gravity starts off; after the Mouse0 press below, the test expects it on and a z
        // velocity near -10.
        body.useGravity = false;
        vase.AddComponent<PredmetForce>();
        GameObject target = new GameObject("Target");
        target.transform.position = new Vector3(5f, 1f, 5f);
        LookAtTarget watcher = new GameObject("Watcher").AddComponent<LookAtTarget>();
        watcher.target = target;
        lookforPers turner = new GameObject("Turner").AddComponent<lookforPers>();
        turner.transform.position = new Vector3(10f, 1f, 0f);
        ScrimMoveForvard scream = new GameObject("Scream").AddComponent<ScrimMoveForvard>();
        scream.transform.position = new Vector3(0f, 1f, 20f);
        GameObject ceiling = new GameObject("Ceiling");
        ceiling.SetActive(false);
        // The ceiling starts inactive and is listed in donfogetactive; it is expected active after
        // the frames run.
        new GameObject("Potolok").AddComponent<LevelPotolok>().donfogetactive = new[] { ceiling };
        GameObject plate = new GameObject("Plate");
        plate.transform.position = new Vector3(20f, 0f, 20f);
        plate.AddComponent<Collider>().size = new Vector3(4f, 0.2f, 4f);
        // The cube rests on the plate at x 20, and ProbCollTEST is expected to print a position
        // starting "(20.00, 0." to the console.
        plate.AddComponent<ProbCollTEST>();
        GameObject cube = new GameObject("Cube");
        cube.transform.position = new Vector3(20f, 0.5f, 20f);
        cube.AddComponent<Collider>().size = new Vector3(0.5f, 0.5f, 0.5f);
        cube.AddComponent<Rigidbody>();

        // Console output goes into a StringWriter and is put back in finally. Later tests then
        // write to the real console even if an assert here fails.
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        float top = 0f;
        try
        {
            Engine.Run(1);
            // The rotation after the first frame is the baseline. 30 more frames are expected to
            // turn the spinner 60 degrees, 2 per frame.
            Quaternion turned = spin.transform.rotation;
            for (int i = 0; i < 30; i++)
            {
                Engine.Run(1);
                top = Math.Max(top, crystal.transform.position.y);
            }
            Assert.InRange(Quaternion.Angle(turned, spin.transform.rotation), 59.9f, 60.1f);
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Contains("(20.00, 0.", log.ToString());
        Assert.InRange(top, 1f, 1.21f);
        Assert.True(crystal.transform.position.y < top);
        Assert.False(lamp.Point_Lite.activeSelf || lamp._lampcolor.activeSelf);
        Assert.True(ceiling.activeSelf);
        // The watcher sits at the origin, so LookRotation of the target's position is the
        // direction to it.
        Assert.True(Quaternion.Angle(watcher.transform.rotation, Quaternion.LookRotation(target.transform.position)) < 0.1f);
        // The scream object starts at z 20 and is expected to have closed to within 12 units of
        // the player.
        Assert.True(Vector3.Distance(scream.transform.position, Level.Player.transform.position) < 12f);
        // lookforPers gets 170 more frames to turn and face the player.
        Engine.Run(170);
        Assert.True(Quaternion.Angle(turner.transform.rotation, Quaternion.LookRotation(Level.Player.transform.position - turner.transform.position)) < 1f);

        // With revers set, one frame is expected to turn both lamp objects back on.
        lamp.revers = true;
        Input.Press(KeyCode.Mouse0);
        Engine.Run(1);
        Assert.True(lamp.Point_Lite.activeSelf && lamp._lampcolor.activeSelf);
        Assert.True(body.useGravity);
        Assert.InRange(body.velocity.z, -10.1f, -9.9f);
    }
}
