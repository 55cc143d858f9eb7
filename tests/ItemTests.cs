using UnityEngine;
using Xunit;

[Collection("Game")]
public class ItemTests
{
    [Fact]
    public void Job5_KeyItemAndKeyDoorGiveTheirKeys()
    {
        Level.Build();
        GameObject go = new GameObject("Key");
        go.transform.position = new Vector3(0f, 1.6f, 2f);
        go.AddComponent<Collider>();
        go.AddComponent<AudioSource>();
        Item key = go.AddComponent<Item>();
        key._choseMove = ChouseMove._Key;
        key.KeyIndex = 4;
        key._clipAudio = new[] { new AudioClip("take", 1f) };
        Level.Look(key.transform.position);
        Engine.Run(2);
        Input.Press(KeyCode.E);
        Engine.Run(1);
        Assert.True(InventDoorKeys.keys[4]);
        Assert.Same(key._clipAudio[0], key.GetComponent<AudioSource>().lastPlayed);
        Engine.Run(12);
        Assert.False(key.gameObject);
    }
}
