using UnityEngine;

/// <summary>
/// The player's control; the enemies kill the player through it.
/// </summary>
public class FPSCharControlerPlayer : MonoBehaviour {

    public static bool _playerdead;

    void Start()
    {
        // A new player starts alive.
        _playerdead = false;
    }

    public void DeadPlayer()
    {
        _playerdead = true;
    }

    /// <summary>
    /// Turns the player's control off.
    /// </summary>
    public void OffPL()
    {
        enabled = false;
    }
}
