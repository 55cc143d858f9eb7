using UnityEngine;

/// <summary>
/// The player's flashlight; while it is on, the enemy in its beam takes damage.
/// </summary>
public class Fonarik : MonoBehaviour {

    public bool _fonarik_light;
    public GameObject _light;
    public float _distance = 10f;
    public LayerMask _mask;

    public void OnOff()
    {
        _light.SetActive(_fonarik_light);
    }

    void Update()
    {
        if (_fonarik_light)
        {
            RaycastHit hit;
            Ray ray = new Ray(Camera.main.transform.position, Camera.main.transform.forward);
            if (Physics.Raycast(ray, out hit, _distance, _mask))
            {
                enemHealth _enemy = hit.collider.GetComponent<enemHealth>();
                if (_enemy != null)
                {
                    _enemy.TakeDamage();
                }
            }
        }
    }
}
