/*
 * Drives an enemy that patrols random waypoints on a NavMesh, spots the player with two periodic
 * raycasts from its head, and chases them at run speed after a short delay. Each Update calls
 * SerchPlayer, which turns the raycast result ok into the _Playeractiv chase flag, hands a lost
 * sight to LostPlayer's grace timer and then runs MoveToPlayer; MovePoint patrols only while
 * _waypointActive is set and the enemy is neither chasing nor hit. TakeDamage sets _fonaricHelth,
 * which stops an idle enemy until FlFonar clears it. Seeing the player within _fitedistans calls
 * Dead, whose coroutine pins the player and camera.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;

/// <summary>
/// Overrides enemHealth's TakeDamage to add a hit reaction on top of the base damage handling.
/// </summary>
public class EnemyFonarAI : enemHealth
{
    /// <summary>
    /// MovePoint counts the seconds the agent is slower than _navspeed - 1 while still more than
    /// 1.25 units from its waypoint, and picks a new point at 4; starting at 5, the first slow
    /// frame before any reset already reaches that limit.
    /// </summary>
    [Tooltip("для таймера если застрял")]
    public float _tReap = 5f;
    private NavMeshAgent navagent;
    /// <summary>
    /// Compared with Quaternion.Angle between the enemy's rotation and the rotation toward the
    /// player, so 80 accepts the player up to 80 degrees off the facing direction on either side.
    /// </summary>
    [Tooltip("Угол обзора у Противника")]
    public float AnglV = 80f;
    /// <summary>
    /// _tagr adds up frames with ok true until it reaches this; _tagr is zeroed only when the chase
    /// starts, so interrupted sightings still add up.
    /// </summary>
    [Tooltip("задержка чтобы сагрится")]
    public float _wateAgr = 0.6f;
    /// <summary>
    /// Layers both sight rays test; the first collider hit must be tagged Player, so any other
    /// collider on these layers in between blocks sight.
    /// </summary>
    public LayerMask _mask;
    private AudioSource _aSourse;
    /// <summary>
    /// Index 0 is played while patrolling and index 1 while chasing, so at least two clips are
    /// needed.
    /// </summary>
    public AudioClip[] _aClips;
    public float Raydistans = 20f;
    public Transform[] _WayPoint;
    /// <summary>
    /// Longest time in seconds spent heading for one waypoint before MovePoint starts the wait that
    /// leads to a new one.
    /// </summary>
    public float _timerD = 180f;
    private Animator anim;
    private Animator animplayer;
    private GameObject _player;
    public int wayPointIndex;

    private float PlayerDistans;
    public float _fitedistans;
    /// <summary>
    /// Seconds spent on the current waypoint; zeroed whenever a new point is chosen or a lost chase
    /// ends.
    /// </summary>
    public float t;
    private float _tagr;
    public float _timerlost = 4f;
    public bool _Playeractiv;
    public bool _waypointActive;
    bool timelost;
    public bool ok;
    /// <summary>
    /// Seconds since sight was lost; each confirmed sighting zeroes it, and LostPlayer gives up
    /// once it reaches _timerlost.
    /// </summary>
    public float TLtime;
    public float _navspeed = 2.5f;
    public float navRunspeed = 5.5f;
    /// <summary>
    /// Also the delay before FlFonar clears the hit state.
    /// </summary>
    [Tooltip("стоит возле точки")]
    public float _waitToPoint = 2f;
    /// <summary>
    /// Offsets above and below the player's pivot that the two sight rays aim at, roughly head and
    /// feet.
    /// </summary>
    public float vectUp = .4f;
    public float vectDown = -.5f;
    [Tooltip("частота пуска луча")]
    public float _interval = 0.4f;
    /// <summary>
    /// Spot the player is moved to every frame while the kill coroutine runs.
    /// </summary>
    public GameObject _pointPlayer;
    public float _fildOfview = 35f;
    public float fildtime = 2f;
    private Camera _camPlayer;
    public GameObject _headpoint;
    /// <summary>
    /// Cleared only when a chase is lost; while true, MoveToPlayer holds the agent still.
    /// </summary>
    private bool _doorpregrad;
    public bool _fonaricHelth;
    public bool Testcam;
    public float _navspeedVew;
    private RaycastHit hitgolova;
    private RaycastHit hitsNogi;
    FPSCharControlerPlayer _fpschar;
    public float _ptm;
    public bool _infoplayerDead;

    Rigidbody _rigbody;
    private float _timerRaycast;
    public float testdistans;
    /// <summary>
    /// Needs an EnemWaypoint component, a NavMeshAgent, an AudioSource, a Camera.main and an object
    /// tagged Player; the player's camera Animator is used later by GameOver.
    /// </summary>
    void Start()
    {
        _rigbody = GetComponent<Rigidbody>();
        // Waypoints come from EnemWaypoint, which the spawner fills with its spawn points, so the
        // enemy patrols the same points it can spawn on. An empty array makes ChangPoint pick
        // index 0 and the SetDestination in MovePoint fail.
        _WayPoint = GetComponent<EnemWaypoint>()._enemySpountPoint;
        navagent = GetComponent<NavMeshAgent>();
        _aSourse = GetComponent<AudioSource>();
        anim = GetComponent<Animator>();
        if (anim == null)
        {
            anim = GetComponentInChildren<Animator>();
        }
        t = 0;
        _camPlayer = Camera.main;
        animplayer = _camPlayer.GetComponent<Animator>();
        _player = GameObject.FindGameObjectWithTag("Player");
        _fpschar = _player.GetComponent<FPSCharControlerPlayer>();
        _fonaricHelth = false;
        Testcam = false;
        ok = false;
        _Playeractiv = false;
        _waypointActive = true;
        // Chooses the first patrol target before the first Update sends the agent there.
        ChangPoint();
        // OnTriggerExit sets the same value of 50 when another enemy leaves the trigger.
        navagent.avoidancePriority = 50;


    }

    void Update()
    {
        // While the shared static death flag is set, the enemy stands still and skips sensing and
        // moving.
        _infoplayerDead = FPSCharControlerPlayer._playerdead;
        if (_infoplayerDead)
        {
            navagent.speed = 0;
            anim.SetFloat("Forward", 0);
            return;
        }
        _navspeedVew = navagent.velocity.magnitude;
        // Sensing runs first so the chase and patrol flags are current when MovePoint decides
        // whether to patrol this frame.
        SerchPlayer();
        MovePoint();

    }
    void SerchPlayer()
    {
        Quaternion _rotVew = Quaternion.LookRotation(_player.transform.position - transform.position);
        float _anV = Quaternion.Angle(transform.rotation, _rotVew);
        // Distance is measured from 0.2 units above the enemy's pivot; both the sight gate and the
        // kill check use it.
        PlayerDistans = Vector3.Distance(transform.position + Vector3.up * 0.2f, _player.transform.position);

        float _tinter = _interval;
        // With _interval 0.4 and a 0.5 second frame, the interval becomes 0.5; since the timer
        // gains deltaTime each frame, it reaches the interval every frame and rays are cast every
        // frame.
        if (Time.deltaTime > _tinter) _tinter = Time.deltaTime;
        // Rays are only cast while the player is inside the view angle and within Raydistans + 1;
        // outside, ok is false and the cast timer stops advancing.
        if (_anV < AnglV && PlayerDistans < Raydistans + 1)
        {
           

            Ray ray1 = new Ray(
                _headpoint.transform.position,
                (((_player.transform.position + Vector3.up * vectUp) - _headpoint.transform.position)));
            Ray ray2 = new Ray(_headpoint.transform.position, (((_player.transform.position + Vector3.up * vectDown) - _headpoint.transform.position)));
            if (_timerRaycast >= _tinter)
            {
                _timerRaycast = 0;
                Debug.DrawRay(_headpoint.transform.position, (((_player.transform.position + Vector3.up * vectUp) - _headpoint.transform.position)));
                Debug.DrawLine(_headpoint.transform.position, (((_player.transform.position + Vector3.up * vectDown))));
                // The single | evaluates both raycasts every time, so both hit records are
                // refreshed and either ray can see the player.
                if (Physics.Raycast(ray1, out hitgolova, Raydistans, _mask) | Physics.Raycast(ray2, out hitsNogi, Raydistans, _mask))
                {
                    if (hitgolova.collider != null && hitgolova.collider.tag == "Player")
                    {
                        ok = true;
                        TLtime = 0f;
                    }
                    else if (hitsNogi.collider != null && hitsNogi.collider.tag == "Player")
                    {
                        ok = true;
                        TLtime = 0f;
                    }
                    else { ok = false; }
                    if (ok)
                    {
                        // The kill check runs only on frames that cast rays and confirm sight, so
                        // contact alone never kills.
                        if (PlayerDistans < _fitedistans)
                        {
                            Dead();
                        }

                    }
                }
                else
                {
                    ok = false;
                }
            }
            _timerRaycast += Time.deltaTime;
        }
        else ok = false;





        // Sight becomes a chase only after _wateAgr seconds of sighting in total; turning
        // aggressive also clears the hit state.
        if (ok)
        {
            if (!_Playeractiv)
            {
                _tagr += Time.deltaTime;
                if (_tagr >= _wateAgr)
                {
                    _Playeractiv = true;
                    _fonaricHelth = false;
                    _tagr = 0f;

                }
            }
        }


        // With no sight, a chasing enemy enters the LostPlayer grace period; a calm one has patrol
        // switched back on, which also undoes the stop from FonarTake once the hit state clears.
        if (!ok)
        {
            if (_Playeractiv)
            {
                timelost = true;
                LostPlayer();
            }
            if (!_Playeractiv)
            {
                timelost = true; _waypointActive = true;
            }
        }
        // Runs every frame but acts only while _Playeractiv is true, so the chase target follows
        // the player's live position.
        MoveToPlayer();


    }

    /// <summary>
    /// Keeps chasing the player's current position for _timerlost seconds after sight is lost, then
    /// returns to patrol; with _timerlost 4 and 0.02 second frames that is 200 frames. MoveToPlayer
    /// clears _waypointActive during a chase, which keeps the guard true.
    /// </summary>
    void LostPlayer()
    {
        if (timelost && !_waypointActive)
        {
            if (TLtime < _timerlost)
            {
                MoveToPlayer();
            }
            TLtime += Time.deltaTime;
            if (TLtime >= _timerlost)
            {
                _doorpregrad = false;
                _Playeractiv = false;
                _aSourse.Stop();
                _waypointActive = true;
                // Restarts the waypoint timer so the patrol resumes toward the old point before
                // its timeout.
                t = 0;

                timelost = false;
                TLtime = 0;
            }

        }
        else
        {
            TLtime = 0f;
        }
    }
    /// <summary>
    /// Runs the base damage handling first, then the hit reaction.
    /// </summary>
    public override void TakeDamage()
    {
        base.TakeDamage();
        _fonaricHelth = true;
        FonarTake();
    }
    /// <summary>
    /// A hit on an enemy that is not chasing removes patrol, stops the agent and turns it one Slerp
    /// step toward the player; MovePoint is skipped while _fonaricHelth is set, so the speed stays
    /// 0 until FlFonar runs _waitToPoint seconds later and the next MovePoint restores _navspeed.
    /// </summary>
    void FonarTake()
    {
        if (_fonaricHelth)
        {
            if (!_Playeractiv)
            {
                _waypointActive = false;
                navagent.speed = 0;
                anim.SetFloat("Forward", 0f);
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(_player.transform.position - transform.position), Time.deltaTime * 5f);

                Invoke("FlFonar", _waitToPoint);
            }
            
        }

        Invoke("FlFonar", _waitToPoint);
        
    }
    void FlFonar()
    {
            _fonaricHelth = false;
    }

    void OnTriggerEnter(Collider other)
     {
     }
     /// <summary>
     /// Puts the agent's avoidance priority back to 50 when an Enemy-tagged collider leaves the
     /// trigger.
     /// </summary>
     void OnTriggerExit(Collider other)
     {
        if (other.tag == "Enemy")
        {
            navagent.avoidancePriority = 50;
        }
     }

    /// <summary>
    /// Patrols only when patrol is enabled, the enemy is not hit and not chasing; it plays clip 0
    /// at a 10 unit range and re-sends the destination every frame.
    /// </summary>
    void MovePoint()
    {
        if (_waypointActive)
        {
            if (!_fonaricHelth)
            {
                if (!_Playeractiv)
                {
                    AuMonstTolk(0, 10);

                    t += Time.deltaTime;
                    // On arrival (remainingDistance at most 1.25) or after _timerD seconds, _ptm
                    // must add up past _waitToPoint before a new point is chosen; with the default
                    // 2 the enemy lingers about two seconds.
                    if (t > _timerD || navagent.remainingDistance <= 1.25f)
                    {
                        _ptm += Time.deltaTime;
                        if (_ptm > _waitToPoint)
                        {
                            ChangPoint();
                            t = 0;
                            _tReap = 0;
                            _ptm = 0;
                        }
                        
                    }

                    // Stuck check: with _navspeed 2.5, moving under 1.5 units per second for 4
                    // seconds while more than 1.25 units away picks another point.
                    if (navagent.velocity.magnitude < _navspeed - 1f && navagent.remainingDistance > 1.25f)
                    {
                        _tReap += Time.deltaTime;
                        if (_tReap >= 4f)
                        {
                            ChangPoint();
                            t = 0;
                            _tReap = 0;
                        }
                        
                    }
                    else
                    {
                        _tReap = 0;
                    }

                    
                    navagent.speed = _navspeed;

                    navagent.SetDestination(_WayPoint[wayPointIndex].transform.position);

                    // Sets the animator's Forward value to 0.5 above 1.5 units per second and to
                    // 0.25 otherwise, including while standing at a point.
                    if (navagent.velocity.magnitude > 1.5f)
                    {

                        anim.SetFloat("Forward", 0.5f);
                    }
                    else
                    {

                        anim.SetFloat("Forward", 0.25f);
                    }
                }
                
            }
        }



    }
    void ChangPoint()
    {
        // Random.Range with int arguments excludes the upper bound, so the index is 0 to Length -
        // 1 and may repeat the current point.
        wayPointIndex = Random.Range(0, _WayPoint.Length);

    }

    /// <summary>
    /// Chase step: plays clip 1 at a 25 unit range, turns toward the player, runs at navRunspeed to
    /// the player's current position, and sets Forward to 1 when moving or 0 when not.
    /// </summary>
    void MoveToPlayer()
    {
        if (_Playeractiv)
        {

            _fonaricHelth = false;
            AuMonstTolk(1, 25);
            // Keeps patrol off during the chase so MovePoint stays idle and LostPlayer's guard
            // holds.
            _waypointActive = false;
            _Playeractiv = true;
            if (!_doorpregrad)
            {

                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(_player.transform.position - transform.position), Time.deltaTime * 5f);

                navagent.speed = navRunspeed;

                navagent.SetDestination(_player.transform.position);
                if (navagent.velocity.magnitude != 0)
                {
                    anim.SetFloat("Forward", 1);
                }
                else
                {

                    anim.SetFloat("Forward", 0);
                }




            }
            else
            {
                navagent.speed = 0;
                anim.SetFloat("Forward", 0f);
            }
        }

    }
    void Dead()
    {
        // Runs once per death, since the static flag read in Update also stops further calls.
        if (!_infoplayerDead)
        {
            if (_aSourse.isPlaying)
            {
                _aSourse.Stop();
            }
            _fpschar.DeadPlayer();
            _player.GetComponent<FPSCharControlerPlayer>().OffPL();
            navagent.speed = 0;
            // Disabling the agent keeps it from moving the enemy during the kill sequence.
            navagent.enabled = false;
            anim.SetFloat("Forward", 0);
            anim.SetBool("GetUp", true);
            _Playeractiv = false;
            _waypointActive = false;
            _rigbody.useGravity = false;
            StartCoroutine(EnPlayerDead());
            // GameOver stops the pinning coroutine after 1.5 seconds.
            Invoke("GameOver", 1.5f);
        }
    }
    /// <summary>
    /// Resets the player camera's Camfield and the enemy's GetUp animator bools, and
    /// StopAllCoroutines ends EnPlayerDead.
    /// </summary>
    void GameOver()
    {
        animplayer.SetBool("Camfield", false);
        anim.SetBool("GetUp", false);
        StopAllCoroutines();
    }
    /// <summary>
    /// Sets the clip and its audible range on every call, but Play only starts when the source is
    /// silent, so a running clip finishes before a new one is heard.
    /// </summary>
    void AuMonstTolk(int audclip, float _dist)
    {
        _aSourse.clip = _aClips[audclip];
        _aSourse.maxDistance = _dist;
        if (!_aSourse.isPlaying) _aSourse.Play();
    }
    /// <summary>
    /// Loops until stopped, each frame easing the main camera's field of view toward _fildOfview at
    /// rate fildtime, aiming the camera at the enemy's head and moving the player to _pointPlayer.
    /// </summary>
    IEnumerator EnPlayerDead()
    {
        while (true)
        {
            Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, _fildOfview, Time.deltaTime * fildtime);
            _camPlayer.transform.LookAt(_headpoint.transform.position);
            _player.transform.position = _pointPlayer.transform.position;
            yield return null;
        }

    }
}
