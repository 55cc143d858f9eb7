using UnityEngine;

/// <summary>
/// The patrol points of one enemy, filled by its spawner and read by the enemy in Start.
/// </summary>
public class EnemWaypoint : MonoBehaviour {

    public Transform[] _enemySpountPoint;
}
