using UnityEngine;

/// <summary>
/// Carries a rigidbody in the DropDown layer seen under the camera ray and releases it on toggle,
/// on look-away or when nothing is hit.
/// </summary>
public class DragDropObjects : MonoBehaviour {

	private RaycastHit hit;
	public bool Grab;
	public Transform offset;
	public LayerMask _mask;
	public float grabPower = 10;
	public float throwPower = 10;
	public float speedMove = 20;
	public float _rayDistance = 3f;
	public float _mass ;
   public bool proverka;
    private GameObject _GrabOB;
    private Rigidbody _gr;
    public bool _pushbt;
    private MenuGlav _glavmenu;
    private bool _grabOn;
    // Use this for initialization
    void Start () {
        _mask = LayerMask.GetMask("DropDown");
        _glavmenu = GameObject.FindObjectOfType<MenuGlav>();
    }
	
	// Update is called once per frame
	void Update () {
		Ray raycast = new Ray(Camera.main.transform.position, Camera.main.transform.forward);
		if (Physics.Raycast (raycast, out hit,_rayDistance, _mask)) {

            // Desktop toggles with F; otherwise the state mirrors the on-screen button.
            if (_glavmenu._androiOff)
            {
                if (Input.GetKeyDown(KeyCode.F))
                {
                    _grabOn = !_grabOn;
                }
            }
            else {
                _grabOn = _pushbt;
            }

            if ((hit.rigidbody && _grabOn) && !Grab )
            {
                _GrabOB = hit.collider.gameObject;
                if (_GrabOB != null)
                {
                    _gr = _GrabOB.GetComponent<Rigidbody>();
                }
                Grab = true;
            }
            else
            if ((hit.rigidbody && !_grabOn) && Grab)
            {
                DounDrop();
            }
            // если смотрим на другой объект который под лучом. которого нетнет
            else if(Grab && hit.collider.gameObject != _GrabOB)
            {
                DounDrop();
            }
		}
		else {
			// Any frame the ray misses drops the object and resets the touch button and the F toggle.
			DounDrop ();
		} 

		if (Grab) {

            UpDrop ();
		}

        
    }

    /// <summary>
    /// первод обьект
    /// </summary>
    void UpDrop()
    {
        // Near-zero mass and high drag make the velocity set below dominate; DounDrop restores
        // mass to 1, not to the object's own value.
        _gr.mass = 0.03f;
        _gr.freezeRotation = true;      // заморозка вращения
        _gr.useGravity = false;         // свойства гравитация включение
        _gr.drag = 10;                  // торможение констант
        _gr.angularDrag = 5;            // вэктор сил объекта
        // Velocity is proportional to the gap between the hold point and the object's center: a
        // 0.5 m gap at speedMove 20 gives 10 m/s.
        _gr.velocity = (offset.position - (hit.transform.position + hit.rigidbody.centerOfMass)) * speedMove;       // точность полета 
    }

    /// <summary>
    /// отмена действия
    /// </summary>
    void DounDrop()
    {
        Grab = false;
        _pushbt = false;
        _grabOn = false;
        if (_gr != null)
        {
            
            _gr.mass = 1;              // масса возвращается
            _gr.useGravity = true;
            _gr.drag = 0;
            _gr.angularDrag = 0.05f;
            _gr.freezeRotation = false;
            // Release throws along this object's forward at throwPower.
            _gr.velocity = transform.forward * throwPower;  
            _gr = null;
            _GrabOB = null;
        }
        
    }

    public void Pushbattn()
    { _pushbt = !_pushbt; }
}
