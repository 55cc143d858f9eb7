using System;
using System.IO;
using UnityEngine;
using UnityEngine.AI;

// The start: builds one small level in code from the game's own components, runs the engine
// stand-in's frames with the player's input, and prints what the game's state says after each step.
Level.Build();
UnityEngine.Random.InitState(7);
AudioClip click = new AudioClip("click", 0.5f);

GameObject keyObject = new GameObject("Key");
keyObject.transform.position = new Vector3(-1f, 1.6f, 2f);
keyObject.AddComponent<Collider>().size = new Vector3(0.3f, 0.3f, 0.3f);
keyObject.AddComponent<AudioSource>();
Item key = keyObject.AddComponent<Item>();
key._choseMove = ChouseMove._Key;
key.KeyIndex = 1;
key._clipAudio = new[] { click };

GameObject door = new GameObject("CupboardDoor");
door.transform.position = new Vector3(1f, 1.6f, 2f);
door.AddComponent<Collider>().size = new Vector3(0.8f, 1.6f, 0.1f);
door.AddComponent<AudioSource>();
SkaffDoorOpen cupboard = door.AddComponent<SkaffDoorOpen>();
cupboard._door = true;
cupboard.ZamokIndex = 1;
cupboard._audioClip = new[] { click, click };
Quaternion shut = door.transform.rotation;

GameObject checkpoint = new GameObject("Checkpoint");
checkpoint.transform.position = new Vector3(0f, 1f, 5f);
Collider zone = checkpoint.AddComponent<Collider>();
zone.isTrigger = true;
zone.size = new Vector3(4f, 2f, 1f);
AutoSaveScript autoSave = checkpoint.AddComponent<AutoSaveScript>();
autoSave._savePoint = new GameObject("SavePoint").transform;
autoSave._savePoint.position = new Vector3(0f, 1f, 4f);

GameObject enemyObject = new GameObject("Enemy") { tag = "Enemy" };
enemyObject.transform.position = new Vector3(0f, 1f, 18f);
enemyObject.AddComponent<Collider>().size = new Vector3(0.8f, 2f, 0.8f);
enemyObject.AddComponent<Rigidbody>().isKinematic = true;
enemyObject.AddComponent<NavMeshAgent>().stoppingDistance = 1f;
enemyObject.AddComponent<AudioSource>();
enemyObject.AddComponent<Animator>();
Transform[] waypoints = { new GameObject("WayPoint1").transform, new GameObject("WayPoint2").transform };
waypoints[0].position = new Vector3(0f, 1f, 12f);
waypoints[1].position = new Vector3(0f, 1f, 22f);
enemyObject.AddComponent<EnemWaypoint>()._enemySpountPoint = waypoints;
WMEnemyAI enemy = enemyObject.AddComponent<WMEnemyAI>();
enemy._mask = ~0;
enemy._fitedistans = 1.5f;
enemy._aClips = new[] { new AudioClip("steps", 2f), new AudioClip("roar", 2f) };
enemy._headpoint = new GameObject("Head");
enemy._headpoint.transform.position = new Vector3(0f, 1.7f, 18f);
enemy._headpoint.transform.parent = enemyObject.transform;
enemy._pointPlayer = new GameObject("Hold");
enemy._pointPlayer.transform.position = new Vector3(0f, 1f, 17f);
enemy._pointPlayer.transform.parent = enemyObject.transform;

Engine.Run(2);
Console.WriteLine("Level built: a key, a cupboard door locked by it, a checkpoint and an enemy on two waypoints.");

Level.Look(door.transform.position);
Engine.Run(1);
Input.Press(KeyCode.E);
Engine.Run(1);
Console.WriteLine("Look at the door, E:  key slot 1 = " + InventDoorKeys.keys[1] + ", lock hint = " + ActivHand._BoolZamok
    + ", door angle = " + Quaternion.Angle(shut, door.transform.rotation).ToString("F0"));

Level.Look(keyObject.transform.position);
Engine.Run(1);
Input.Press(KeyCode.E);
Engine.Run(15);
Console.WriteLine("Look at the key, E:   key slot 1 = " + InventDoorKeys.keys[1] + ", key still there = " + (bool)keyObject);

Level.Look(door.transform.position);
Engine.Run(1);
Input.Press(KeyCode.E);
Engine.Run(20);
Console.WriteLine("Look at the door, E:  lock hint = " + ActivHand._BoolZamok + ", door angle = "
    + Quaternion.Angle(shut, door.transform.rotation).ToString("F0") + ", open = " + cupboard._open);

string saveFile = Application.dataPath + "/saves/save.sv";
if (File.Exists(saveFile)) File.Delete(saveFile);
Level.Look(new Vector3(0f, 1.6f, 20f));
for (int i = 0; i < 60 && !File.Exists(saveFile); i++)
{
    Level.Player.transform.position = Level.Player.transform.position + new Vector3(0f, 0f, 0.1f);
    Engine.Run(1);
}
Console.WriteLine("Walk into the checkpoint: save file written = " + File.Exists(saveFile) + ", respawn point = "
    + AllScore._playerSavesPosition + ", text = \"" + Level.InfKeyText.text + "\"");

bool chasing = false;
for (int i = 0; i < 600 && !FPSCharControlerPlayer._playerdead; i++)
{
    if (Vector3.Distance(enemyObject.transform.position, Level.Player.transform.position) > 1.2f)
    {
        Level.Player.transform.position = Level.Player.transform.position + new Vector3(0f, 0f, 0.04f);
    }
    Engine.Run(1);
    if (enemy._Playeractiv && !chasing)
    {
        chasing = true;
        Console.WriteLine("Walk on: the enemy sees the player and chases, "
            + Vector3.Distance(enemyObject.transform.position, Level.Player.transform.position).ToString("F1") + " m away");
    }
}
Engine.Run(10);
Vector3 toHead = enemy._headpoint.transform.position - Level.Cam.transform.position;
Console.WriteLine("Caught: player dead = " + FPSCharControlerPlayer._playerdead + ", control on = "
    + Level.Player.GetComponent<FPSCharControlerPlayer>().enabled + ", camera turned to the enemy = "
    + (Quaternion.Angle(Level.Cam.transform.rotation, Quaternion.LookRotation(toHead)) < 1f));
