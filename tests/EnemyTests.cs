/*
 * Drives enemies through a level from Level.Build, frame by frame with Engine.Run, and checks what
 * they do. The theory runs one script of patrol, flashlight stun, chase, loss of sight and kill
 * against two AI classes that are set up alike. A second test covers the small enemy that hides
 * when lit. A third covers spawners that place copies of a template on points and add enemies
 * again after the player dies. Each test rebuilds the level first, because the game's statics
 * carry over between tests in the shared collection.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

[Collection("Game")]
public class EnemyTests
{
    /// <summary>
    /// Both AI types are given the same fields and checked against the same timings, so one body
    /// serves them both. A field that one type lacks fails only at run time, through dynamic.
    /// </summary>
    [Theory]
    [InlineData(typeof(WMEnemyAI))]
    [InlineData(typeof(EnemyFonarAI))]
    public void EnemyPatrolsIsStunnedChasesLosesAndKills(Type kind)
    {
        Level.Build();
        GameObject go = new GameObject("Enemy") { tag = "Enemy" };
        go.transform.position = new Vector3(0f, 1f, 40f);
        go.AddComponent<Collider>().size = new Vector3(0.8f, 2f, 0.8f);
        go.AddComponent<Rigidbody>().isKinematic = true;
        NavMeshAgent agent = go.AddComponent<NavMeshAgent>();
        agent.stoppingDistance = 1f;
        go.AddComponent<AudioSource>();
        Animator anim = go.AddComponent<Animator>();
        Transform point = new GameObject("WayPoint").transform;
        point.position = new Vector3(0f, 1f, 30f);
        go.AddComponent<EnemWaypoint>()._enemySpountPoint = new[] { point };
        // The kind is known only as a Type, so the generic AddComponent is closed over it by
        // reflection. The result is dynamic, so the assignments below bind by name on whichever
        // class was added.
        dynamic enemy = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(kind).Invoke(go, null);
        enemy._mask = (LayerMask)(~0);
        enemy._fitedistans = 1.5f;
        enemy._aClips = new[] { new AudioClip("steps", 1f), new AudioClip("roar", 1f) };
        GameObject head = new GameObject("Head");
        head.transform.position = new Vector3(0f, 1.7f, 40f);
        // The stub's parent setter keeps the world pose, so the head stays at height 1.7 and moves
        // with the body. The kill check at the end expects the camera to face this point.
        head.transform.parent = go.transform;
        enemy._headpoint = head;
        enemy._pointPlayer = new GameObject("Hold");
        enemy._pointPlayer.transform.parent = go.transform;

        // The enemy starts at z 40, its only waypoint is at z 30 and its stopping distance is 1,
        // so the agent walks straight toward -z. After 50 frames it should have covered between 2
        // and 3 units at walk speed 2.5.
        Engine.Run(50);
        Assert.InRange(go.transform.position.z, 37f, 38f);
        Assert.Equal(2.5f, agent.speed);

        // The lit flashlight stuns it for _waitToPoint.
        Fonarik fonarik = Level.Player.GetComponent<Fonarik>();
        // A range of 50 lets the beam reach the enemy from the player's start. The light stays on
        // for only three frames, so the stun that follows must outlast the light.
        fonarik._distance = 50f;
        fonarik._fonarik_light = true;
        Level.Look(go.transform.position);
        Engine.Run(3);
        fonarik._fonarik_light = false;
        // This is the z reached on the frame the light went off. The next 50 frames must not
        // change it, and 60 more end the stun and restore walk speed.
        float stopped = go.transform.position.z;
        Engine.Run(50);
        Assert.True(enemy._fonaricHelth);
        Assert.Equal(stopped, go.transform.position.z);
        Engine.Run(60);
        Assert.False(enemy._fonaricHelth);
        Assert.Equal(2.5f, agent.speed);

        // Seen, it chases at run speed; out of sight for _timerlost, it patrols again.
        Level.Player.transform.position = go.transform.position + new Vector3(0f, 0f, -12f);
        Engine.Run(60);
        Assert.True(enemy._Playeractiv);
        Assert.Equal(5.5f, agent.speed);
        // Moved out of sight to z -40, the player is still chased after 100 frames and forgotten
        // within the next 120.
        Level.Player.transform.position = new Vector3(0f, 1f, -40f);
        Engine.Run(100);
        Assert.True(enemy._Playeractiv);
        Engine.Run(120);
        Assert.False(enemy._Playeractiv);
        Assert.Equal(2.5f, agent.speed);

        // In reach and in sight it kills; GameOver 1.5 s later.
        Level.Player.transform.position = go.transform.position + go.transform.forward * 6f;
        for (int i = 0; i < 300 && !FPSCharControlerPlayer._playerdead; i++) Engine.Run(1);
        Engine.Run(1);
        Assert.True(FPSCharControlerPlayer._playerdead);
        Assert.False(Level.Player.GetComponent<FPSCharControlerPlayer>().enabled);
        Assert.True(anim.GetBool("GetUp"));
        Assert.Equal(0f, agent.speed);
        Assert.True(enemy._infoplayerDead);
        Vector3 toHead = head.transform.position - Level.Cam.transform.position;
        Assert.True(Quaternion.Angle(Level.Cam.transform.rotation, Quaternion.LookRotation(toHead)) < 1f);
        // After 80 more frames GetUp must be cleared again.
        Engine.Run(80);
        Assert.False(anim.GetBool("GetUp"));
    }

    [Fact]
    public void SmallEnemyHidesWhenLitThenChasesAndKills()
    {
        Level.Build();
        GameObject go = new GameObject("Hiha") { tag = "Enemy" };
        go.transform.position = new Vector3(0f, 1f, 40f);
        go.AddComponent<Collider>().size = new Vector3(0.6f, 1f, 0.6f);
        go.AddComponent<Rigidbody>();
        NavMeshAgent agent = go.AddComponent<NavMeshAgent>();
        agent.stoppingDistance = 1f;
        go.AddComponent<AudioSource>();
        Animator anim = go.AddComponent<Animator>();
        Transform[] points = { new GameObject("W1").transform, new GameObject("W2").transform };
        points[0].position = new Vector3(0f, 1f, 30f);
        points[1].position = new Vector3(10f, 1f, 45f);
        go.AddComponent<EnemWaypoint>()._enemySpountPoint = points;
        EnemySmallHiha hiha = go.AddComponent<EnemySmallHiha>();
        hiha._mask = ~0;
        hiha._fitedistans = 1.5f;
        hiha._aClips = new[] { new AudioClip("steps", 1f), new AudioClip("hide", 1f), new AudioClip("run", 1f) };
        hiha._headpoint = new GameObject("Head");
        hiha._headpoint.transform.position = new Vector3(0f, 1.4f, 40f);
        hiha._headpoint.transform.parent = go.transform;
        hiha._lightHih = new GameObject("Glow");

        Engine.Run(50);
        Assert.Equal(2.5f, agent.speed);

        Fonarik fonarik = Level.Player.GetComponent<Fonarik>();
        fonarik._distance = 50f;
        fonarik._fonarik_light = true;
        Level.Look(go.transform.position);
        // Two frames of light are enough to start the hiding.
        Engine.Run(2);
        fonarik._fonarik_light = false;
        Vector3 before = go.transform.position;
        // While hiding it runs at speed 4 and leaves the spot where the light found it. Within 160
        // more frames the hiding ends.
        Engine.Run(100);
        Assert.True(hiha._fonaricHelth);
        Assert.Equal(4f, agent.speed);
        Assert.NotEqual(before, go.transform.position);
        Engine.Run(160);
        Assert.False(hiha._fonaricHelth);

        Level.Player.transform.position = go.transform.position + go.transform.forward * 6f;
        for (int i = 0; i < 300 && !FPSCharControlerPlayer._playerdead; i++) Engine.Run(1);
        Assert.True(FPSCharControlerPlayer._playerdead);
        Assert.True(anim.GetBool("JumpAtakBl"));
        Assert.False(hiha._deadanimFin);
        // The death animation flag is still false right after the kill and must be true 55 frames
        // later, with the glow object active.
        Engine.Run(55);
        Assert.True(hiha._deadanimFin);
        Assert.True(hiha._lightHih.activeSelf);
    }

    [Fact]
    public void EnemySpawnersUseDistinctPointsCappedAndRespawnAfterDeath()
    {
        Level.Build();
        // This is the template both kinds of spawner copy. It carries an EnemWaypoint so that each
        // copy can be handed a point list.
        GameObject prefab = Engine.Prefab("Ghost");
        prefab.tag = "Enemy";
        prefab.AddComponent<EnemWaypoint>();
        GameObject zone = new GameObject("Zone1");
        // Three WayPoint-tagged children, at x 0, 5 and 10, are placed under Zone1, the zone this
        // spawner is keyed to.
        for (int i = 0; i < 3; i++)
        {
            GameObject p = new GameObject("P" + i) { tag = "WayPoint" };
            p.transform.position = new Vector3(i * 5f, 1f, 50f);
            p.transform.parent = zone.transform;
        }
        EnemySpoun spawner = new GameObject("Spawner").AddComponent<EnemySpoun>();
        spawner._keyZonName = "Zone1";
        spawner._EnemyPref = prefab;
        // Five are asked for but only three points exist, so three ghosts are expected, one per
        // point, with three distinct x values.
        spawner._amtEnemy = 5;
        // Zone2 exists but is inactive. Its spawner must add no ghost even though it has a point
        // of its own.
        new GameObject("Zone2").SetActive(false);
        EnemySpoun off = new GameObject("OffSpawner").AddComponent<EnemySpoun>();
        off._keyZonName = "Zone2";
        off._EnemyPref = prefab;
        off._amtEnemy = 1;
        off._SpounPointEnemy = new[] { new GameObject("Loose").transform };

        Engine.Run(60);
        GameObject[] ghosts = GameObject.FindGameObjectsWithTag("Enemy");
        Assert.Equal(3, ghosts.Length);
        Assert.Equal(3, ghosts.Select(g => g.transform.position.x).Distinct().Count());
        // Each ghost must hold the spawner's own array, the same reference, not a copy.
        Assert.All(ghosts, g => Assert.Same(spawner._SpounPointEnemy, g.GetComponent<EnemWaypoint>()._enemySpountPoint));

        // A fresh level clears the ghosts from the first part before the local spawners are tried.
        Level.Build();
        GameObject[] spots = { new GameObject("S0"), new GameObject("S1"), new GameObject("S2") };
        for (int i = 0; i < 3; i++) spots[i].transform.position = new Vector3(i * 5f, 1f, 60f);
        LocalSpounEnemy local = new GameObject("Local").AddComponent<LocalSpounEnemy>();
        local._enemColl = 2;
        local._prefEnemy = prefab;
        local._spEnemyPoint = spots;
        LocalSpounEnemy tooMany = new GameObject("TooMany").AddComponent<LocalSpounEnemy>();
        // Four are asked for here, but only three spots exist.
        tooMany._enemColl = 4;
        tooMany._prefEnemy = prefab;
        tooMany._spEnemyPoint = spots;

        Engine.Run(1);
        // After one frame the enemies stand on exactly two different spots.
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Enemy").Select(g => g.transform.position.x).Distinct().Count());
        // Kill the player through the controller. The counts below bound when enemies come back:
        // still two after 90 frames, four within 20 more.
        Level.Player.GetComponent<FPSCharControlerPlayer>().DeadPlayer();
        Engine.Run(90);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Enemy").Length);
        Engine.Run(20);
        Assert.Equal(4, GameObject.FindGameObjectsWithTag("Enemy").Length);
    }
}
