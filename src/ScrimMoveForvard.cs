using UnityEngine;

/// <summary>
/// Moves toward the player each frame by a fraction _speed*deltaTime of the gap, so it slows as it
/// gets closer and never overshoots while that fraction is below 1.
/// </summary>
public class ScrimMoveForvard : MonoBehaviour
{
    public float _speed = 1f;
    Transform _player;
    // Start is called before the first frame update
    void Start()
    {
        _player = GameObject.FindGameObjectWithTag("Player").transform;
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = Vector3.Lerp(transform.position, _player.transform.position, _speed * Time.deltaTime);
    }
}
