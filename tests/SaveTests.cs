/*
 * Tests checkpoint, save-zone and manual saving against one save file in the temp folder, checking
 * both the file and the static state held in AllScore and InventDoorKeys. Each test rebuilds the
 * level, runs a frame so components start, and deletes any leftover save file before acting. After
 * that, a check on whether the file exists sees only this test's writes. The "Game" collection
 * keeps these tests from running in parallel with SceneTests, which shares the same static state.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[Collection("Game")]
public class SaveTests
{
    /// <summary>
    /// Location the tests expect the game to write to; every test that checks it deletes it first.
    /// </summary>
    static readonly string SaveFile = Path.Combine(Path.GetTempPath(), "horror-scripts", "saves", "save.sv");

    [Fact]
    public void CheckpointSavesOnceAndRestoresTheKeysHeldAtIt()
    {
        Level.Build();
        GameObject checkpoint = new GameObject("Checkpoint");
        checkpoint.transform.position = new Vector3(0f, 1f, 3f);
        // The trigger collider lets the player fire the save just by being moved onto the
        // checkpoint's position.
        checkpoint.AddComponent<Collider>().isTrigger = true;
        AutoSaveScript autoSave = checkpoint.AddComponent<AutoSaveScript>();
        // The save point sits one unit short of the checkpoint, so a saved z of 2 rather than 3
        // shows the save point, not the player, was recorded.
        autoSave._savePoint = new GameObject("SavePoint").transform;
        autoSave._savePoint.position = new Vector3(0f, 1f, 2f);
        // One frame starts the components before the file is cleared, so nothing written at
        // startup counts.
        Engine.Run(1);
        if (File.Exists(SaveFile)) File.Delete(SaveFile);
        // Key 3 and a parts count of 2 are the state the checkpoint should capture and later give
        // back.
        InventDoorKeys.keys[3] = true;
        AllScore._leveldetaleGet = 2;

        Level.Player.transform.position = new Vector3(0f, 1f, 3f);
        Engine.Run(1);
        Assert.True(File.Exists(SaveFile));
        Assert.Equal(2f, AllScore._playerSavesPosition.z);
        Assert.Equal("Progress saved", Level.InfKeyText.text);
        Assert.True(Level.InfKeyText.enabled);

        // Out and in again within the 3 s: nothing more is saved.
        File.Delete(SaveFile);
        // One frame outside and one frame back inside is still within the window, so the deleted
        // file must not reappear.
        Level.Player.transform.position = Vector3.zero;
        Engine.Run(1);
        Level.Player.transform.position = new Vector3(0f, 1f, 3f);
        Engine.Run(1);
        Assert.False(File.Exists(SaveFile));

        // Keys taken or lost after the checkpoint don't reach it; each restore gives back exactly its keys.
        InventDoorKeys.keys[3] = false;
        InventDoorKeys.keys[5] = true;
        AllScore._leveldetaleGet = 4;
        // Restoring gives back the checkpoint snapshot: key 3 returns, key 5 taken afterwards is
        // dropped, and the parts count goes from 4 back to 2.
        AllScore.LevelSaveResset();
        Assert.True(InventDoorKeys.keys[3]);
        Assert.False(InventDoorKeys.keys[5]);
        Assert.Equal(2, AllScore._leveldetaleGet);
        // A second restore after another key shows the first restore left the snapshot unchanged.
        InventDoorKeys.keys[6] = true;
        AllScore.LevelSaveResset();
        Assert.False(InventDoorKeys.keys[6]);

        // After 150 more frames the checkpoint is expected gone; a destroyed Unity object tests
        // false. The message is expected hidden.
        Engine.Run(150);
        Assert.False(checkpoint);
        Assert.False(Level.InfKeyText.enabled);

        // A checkpoint with no save point notes the parts and keys too.
        GameObject bare = new GameObject("BareCheckpoint");
        bare.transform.position = new Vector3(0f, 1f, 6f);
        bare.AddComponent<Collider>().isTrigger = true;
        // No _savePoint is set here, yet the restore below still expects key 8 and a parts count
        // of 5.
        bare.AddComponent<AutoSaveScript>();
        Engine.Run(1);
        InventDoorKeys.keys[8] = true;
        AllScore._leveldetaleGet = 5;
        Level.Player.transform.position = new Vector3(0f, 1f, 6f);
        Engine.Run(1);
        InventDoorKeys.keys[8] = false;
        AllScore.LevelSaveResset();
        Assert.True(InventDoorKeys.keys[8]);
        Assert.Equal(5, AllScore._leveldetaleGet);
    }

    [Fact]
    public void SaveAndLoadPutTheSettingsBack()
    {
        Level.Build();
        Engine.Run(1);
        SaveLoad saveLoad = GameObject.Find("INVENTAR").GetComponent<SaveLoad>();
        // With no save file present, loading must leave _hourLevel at 5.
        if (File.Exists(SaveFile)) File.Delete(SaveFile);
        AllScore._hourLevel = 5;
        saveLoad.LaodParametr();
        Assert.Equal(5, AllScore._hourLevel);

        AllScore.LangSel = 1;
        AllScore._hourLevel = 3;
        AllScore._moseSpeed = 2.5f;
        AllScore._moseInvers = true;
        AllScore.CurentPlayerHelth = 2;
        Level.Player.transform.position = new Vector3(1f, 1f, 2f);
        saveLoad.SaveParametr();
        // The file is JSON that JsonUtility reads as SaveLoad.PlayerDataV, with the player's x and
        // z in PlPosX and PlPosZ.
        SaveLoad.PlayerDataV data = JsonUtility.FromJson<SaveLoad.PlayerDataV>(File.ReadAllText(SaveFile));
        Assert.Equal(1f, data.PlPosX);
        Assert.Equal(2f, data.PlPosZ);

        // Every saved value is overwritten with a different one, so each assert after loading
        // proves that value came from the file.
        AllScore.LangSel = 0;
        AllScore._LevelIndex = 0;
        AllScore._hourLevel = 0;
        AllScore._moseSpeed = 1f;
        AllScore._moseInvers = false;
        AllScore.CurentPlayerHelth = 3;
        saveLoad.LaodParametr();
        Assert.Equal(1, AllScore.LangSel);
        // The loaded level index is expected to be the active scene's build index, not the 0 set
        // just before.
        Assert.Equal(SceneManager.GetActiveScene().buildIndex, AllScore._LevelIndex);
        Assert.Equal(3, AllScore._hourLevel);
        Assert.Equal(2.5f, AllScore._moseSpeed);
        Assert.True(AllScore._moseInvers);
        Assert.Equal(2, AllScore.CurentPlayerHelth);
        // LangSel is static and shared across tests, so it goes back to 0.
        AllScore.LangSel = 0;
    }

    [Fact]
    public void ResetsKeepKeySlotZero()
    {
        Level.Build();
        Engine.Run(1);
        // Slot 0 is held after the first frame without the test setting it.
        Assert.True(InventDoorKeys.keys[0]);
        InventDoorKeys.keys[2] = true;
        AllScore.Fanaric = 1;
        AllScore._hourLevel = 4;
        AllScore._leveldetaleGet = 3;
        AllScore.CurentPlayerHelth = 1;

        // LevelResset clears other keys and the parts count and sets health to 3, but keeps
        // _hourLevel; AllResset also clears _hourLevel and Fanaric.
        AllScore.LevelResset();
        Assert.True(InventDoorKeys.keys[0]);
        Assert.False(InventDoorKeys.keys[2]);
        Assert.Equal(3, AllScore.CurentPlayerHelth);
        Assert.Equal(0, AllScore._leveldetaleGet);
        Assert.Equal(4, AllScore._hourLevel);

        AllScore.AllResset();
        Assert.True(InventDoorKeys.keys[0]);
        Assert.Equal(0, AllScore._hourLevel);
        Assert.Equal(0, AllScore.Fanaric);
    }

    [Fact]
    public void SaveZoneSavesWhereThePlayerStands()
    {
        Level.Build();
        GameObject zone = new GameObject("SaveZone");
        zone.transform.position = new Vector3(0f, 1.6f, 2f);
        zone.AddComponent<Collider>();
        // An Item whose _choseMove is _SaveZone acts as the save zone; pressing E below is
        // expected to save.
        zone.AddComponent<Item>()._choseMove = ChouseMove._SaveZone;
        Level.Player.transform.position = new Vector3(0f, 1f, -0.5f);
        Engine.Run(1);
        if (File.Exists(SaveFile)) File.Delete(SaveFile);
        Input.Press(KeyCode.E);
        Engine.Run(1);
        Assert.True(File.Exists(SaveFile));
        // The saved z is the player's own -0.5, not the zone's 2.
        Assert.Equal(-0.5f, AllScore._playerSavesPosition.z);
    }
}
