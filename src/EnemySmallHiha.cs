/*
 * Drives an enemy that patrols random waypoints, spots the player with the same periodic two-ray
 * sight check and chases after an aggro delay, while a hit switches it into a timed hide mode.
 * Update takes one branch per frame: while _fonaricHelth is set it clears chase state with RessALL
 * and runs EnemyHide, which runs to waypoints at _hideSpeed until timeHide has passed; otherwise
 * SerchPlayer and MovePoint run. _distansCheng latches the chosen waypoint, so ChangPoint only
 * picks again after a caller clears it. Seeing the player within _fitedistans starts a one-second
 * coroutine that places the enemy in front of the player's camera.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;

public class EnemySmallHiha : enemHealth
{
    Rigidbody _rbody;
    public float moveForce = 5f;
    /// <summary>
    /// Seconds of hide mode counted in TM before the enemy stops hiding.
    /// </summary>
    public float timeHide = 5f;
    public float Raydistans = 30f;
    public float _timerD = 10f;
    Vector3 moveDir;
    private NavMeshAgent navagent;

    private float distanceFromTarget;
    private float TM;
    public float _waitToPoint = 2f;
    public float _tReap = 5f;
    /// <summary>
    /// Private, so the 100 degree view angle cannot be changed in the inspector.
    /// </summary>
    float AnglV = 100f;
    public LayerMask _mask;
    private AudioSource _aSourse;
    public AudioClip[] _aClips;
    public Transform[] _WayPoint;
    private Animator anim;
    private GameObject _player;
    public int wayPointIndex;

    /// <summary>
    /// Straight-line distance to the current waypoint; arrival is judged against the agent's
    /// stoppingDistance, not the path's remainingDistance.
    /// </summary>
    private float Pointdistnce;
    private float PlayerDistans;
    public float _fitedistans;
    public float t;
    private bool _Playeractiv;
    public bool _waypointActive;
    public float _timerlost = 4f;
    public bool timelost;
    public bool ok;
    public float TLtime;
    private float timewait;
    public float _navspeed= 2.5f;
    public float _navRunspeed = 5.5f;
    /// <summary>
    /// Agent speed while hiding; the run animation plays only above half of it.
    /// </summary>
    public float _hideSpeed = 4f;
    public float vectUp = .4f;
    public float vectDown = -.5f;
    [Tooltip("частота пуска луча")]
    public float _interval = 0.4f;
    public GameObject _pointPlayer;
    public float _fildOfview = 35f;
    public float fildtime = 2f;
    private Camera _camPlayer;
    public GameObject _headpoint;

    public bool _fonaricHelth;
    public float _wateAgr = 0.6f;
    public bool _fonarOK;
    public int testRotet;
    /// <summary>
    /// Hidden in Start and switched on by the kill coroutine.
    /// </summary>
    public GameObject _lightHih;
    /// <summary>
    /// Set once the one-second kill coroutine has finished.
    /// </summary>
    public bool _deadanimFin;
    private float _tagr;
    /// <summary>
    /// True while a waypoint choice is latched; ChangPoint does nothing until it is cleared.
    /// </summary>
    public bool _distansCheng;

    private RaycastHit hitgolova;
    private RaycastHit hitsNogi;
    FPSCharControlerPlayer _fpschar;
    public float _ptm;
    public bool _infoplayerDead;
    private float _timerRaycast;

    void Start()
    {
        _rbody = GetComponent<Rigidbody>();
        navagent = GetComponent<NavMeshAgent>();
        _aSourse = GetComponent<AudioSource>();
        anim = GetComponent<Animator>();
        if (anim == null)
        {
            anim = GetComponentInChildren<Animator>();
        }
        t = 0;
        // Start chooses no point, so the first patrol target is the serialized wayPointIndex.
        _WayPoint = GetComponent<EnemWaypoint>()._enemySpountPoint;
        _camPlayer = Camera.main;

        _player = GameObject.FindGameObjectWithTag("Player");
        _fpschar = _player.GetComponent<FPSCharControlerPlayer>();
        _fonaricHelth = false;
        StopAllCoroutines();
        ok = false;
        _waypointActive = true;
        _lightHih.SetActive(false);
        // Kinematic so physics forces do not move the body; the NavMeshAgent moves it.
        _rbody.isKinematic = true;

    }
    
    void Update()
    {
        _infoplayerDead = FPSCharControlerPlayer._playerdead;
        if (_infoplayerDead)
        {
            navagent.speed = 0;
            anim.SetFloat("Forward", 0);
            return;
        }
        // Hide and normal behavior never run in the same frame; sensing is off for the whole hide.
        if (_fonaricHelth)
        {
            RessALL();
            EnemyHide();
        }
        else
        {
            SerchPlayer();
            MovePoint();
        }

        
    }

    /// <summary>
    /// After the base damage handling, the flag sends the next Update into hide mode.
    /// </summary>
    public override void TakeDamage()
    {
        base.TakeDamage();

        _fonaricHelth = true;
        
    }

    public void EnemyHide()
    {
        
        // The call below overrides this range and volume in the same frame, so 13 and 0.9 are the
        // values in effect while hiding.
        AuMonstTolk(1, 10, 0.6f);
        TM += Time.deltaTime;
        // The hide ends after timeHide seconds, counting only frames spent hiding, facing the player.
        if (TM >= timeHide)
        {
            transform.rotation = Quaternion.LookRotation(_player.transform.position - transform.position);
            TM = 0;
            _distansCheng = false;
            _fonaricHelth = false;
        }
        // PlayerDistans and Pointdistnce are updated further down, so these checks use last
        // frame's values; on the first hide frame PlayerDistans still holds SerchPlayer's last
        // value.
        if (PlayerDistans <= _fitedistans && _distansCheng == false)
        {
                ChangPoint();
        }
        // At the point the latch is cleared and a new random point chosen, which can be the same
        // one.
        if (Pointdistnce <= navagent.stoppingDistance)
        {
            _distansCheng = false;
            ChangPoint();
        }
        AuMonstTolk(1, 13, 0.9f);

        Pointdistnce = Vector3.Distance(transform.position, _WayPoint[wayPointIndex].transform.position);
        PlayerDistans = Vector3.Distance(transform.position, _player.transform.position);
        navagent.speed = _hideSpeed;
        navagent.SetDestination(_WayPoint[wayPointIndex].transform.position);
        // With _hideSpeed 4, Forward is 0 below 2 units per second and 1 above.
        if (navagent.velocity.magnitude < _hideSpeed / 2)
        {
            anim.SetFloat("Forward", 0);
        }
        else
        {

            anim.SetFloat("Forward", 1);
        }
    }

    /// <summary>
    /// Picks a random index only when none is latched and then latches it, so repeated calls in one
    /// frame keep the same point.
    /// </summary>
    void ChangPoint()
    {
        if (!_distansCheng)
        {
            wayPointIndex = Random.Range(0, _WayPoint.Length);
            _distansCheng = true;
        }


    }
    /// <summary>
    /// Same sight check as the other enemy with a 100 degree cone; the difference is that during
    /// the aggro delay patrol is already switched off.
    /// </summary>
    void SerchPlayer()
    {
        Quaternion _rotVew = Quaternion.LookRotation(_player.transform.position - transform.position);
        float _anV = Quaternion.Angle(transform.rotation, _rotVew);
        PlayerDistans = Vector3.Distance(transform.position +Vector3.up*0.2f, _player.transform.position);
        float _tinter = _interval;
        if (Time.deltaTime > _tinter) _tinter = Time.deltaTime;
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





        if (ok)
        {
            if (!_Playeractiv)
            {
                // The enemy stops patrolling as soon as it sees the player, before the chase has
                // started.
                _waypointActive = false;
                _tagr += Time.deltaTime;
                if (_tagr >= _wateAgr)
                {
                    _Playeractiv = true;
                    _tagr = 0;

                }
            }
        }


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
        MoveToPlayer();


    }

    /// <summary>
    /// Runs at _navRunspeed toward the player's current position with clip 2 at a 25 unit range, so
    /// _aClips needs at least three entries; it also clears the waypoint latch so patrol picks a
    /// fresh point after the chase.
    /// </summary>
    void MoveToPlayer()
    {
        if (_Playeractiv)
        {
            if (!FPSCharControlerPlayer._playerdead)
            {
                AuMonstTolk(2, 25, 0.7f);
                _distansCheng = false;
                 navagent.speed = _navRunspeed;
            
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

        }
    }
    
    /// <summary>
    /// Same grace period as the other enemy: it chases the last known path for _timerlost seconds,
    /// then patrols again and also clears the hit flag.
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
                _Playeractiv = false;
                _aSourse.Stop();
                _waypointActive = true;
                _fonaricHelth = false;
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
    /// Patrols toward the latched waypoint; each path to a new point clears the latch before
    /// ChangPoint so a fresh index is picked.
    /// </summary>
    void MovePoint()
    {
        if (_waypointActive)
        {
            AuMonstTolk(0, 10, 0.6f);
            Pointdistnce = Vector3.Distance(transform.position, _WayPoint[wayPointIndex].transform.position);
            t += Time.deltaTime;
            // Arrival within stoppingDistance or more than _timerD seconds starts the _ptm wait;
            // after _waitToPoint seconds a new point is chosen.
            if (t > _timerD || Pointdistnce <= navagent.stoppingDistance)
            {
                _ptm += Time.deltaTime;
                if (_ptm > _waitToPoint)
                {
                    _distansCheng = false;
                    ChangPoint();
                    t = 0;
                    _tReap = 0;
                    _ptm = 0;
                }
                
            }
            // With _navspeed 2.5, under 1.5 units per second for 4 seconds while short of the
            // point counts as stuck and picks another point.
            if (navagent.velocity.magnitude < _navspeed - 1f && Pointdistnce > navagent.stoppingDistance)
            {
                _tReap += Time.deltaTime;
                if (_tReap >= 4)
                {
                    _distansCheng = false;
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
    /// <summary>
    /// Guarded by the static death flag; unlike the other enemy it starts no delayed GameOver, and
    /// the coroutine ends itself.
    /// </summary>
    void Dead()
    {
        if (!FPSCharControlerPlayer._playerdead)
        {
            if(_aSourse.isPlaying) _aSourse.Stop();
            _fpschar.DeadPlayer();
            anim.SetFloat("Forward", 0);
            anim.SetBool("JumpAtakBl", true);
            _Playeractiv = false;
            _waypointActive = false;
            navagent.enabled = false;
            StartCoroutine(EnPlayerDead());
           
        }
       

        
    }
    /// <summary>
    /// Volume is set on every call; PlayOneShot plays the clip given by index, and clip assignment
    /// only changes what the source holds.
    /// </summary>
    void AuMonstTolk(int audclip, float _dist, float vol)
    {
        _aSourse.clip = _aClips[audclip];
        _aSourse.maxDistance = _dist;
        _aSourse.volume = vol;
        if (!_aSourse.isPlaying) _aSourse.PlayOneShot(_aClips[audclip]);
    }
    /// <summary>
    /// For about one second of frames (about 60 at 60 fps), the enemy is placed 0.8 below the
    /// camera's height and 0.8 units along world -z from the player, faces a point 0.7 above the
    /// player's pivot, and the camera aims at its head.
    /// </summary>
    IEnumerator EnPlayerDead()
    {
        float tmp = 0f;


        while (tmp < 1f)
        {
            tmp += Time.deltaTime;
            _lightHih.SetActive(true);
            Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, _fildOfview, Time.deltaTime*fildtime);
            transform.position = new Vector3(_player.transform.position.x, _camPlayer.transform.position.y-.8f, _player.transform.position.z -.8f);
            transform.LookAt(_player.transform.position+Vector3.up*.7f);
            _camPlayer.transform.LookAt(_headpoint.transform.position);
            yield return null;
        }
        StopAllCoroutines();
        _deadanimFin = true;
    }
    
    /// <summary>
    /// Clears patrol, sight and chase state during hide, so after the hide SerchPlayer starts from
    /// a calm enemy and the patrol timer restarts.
    /// </summary>
    void RessALL()
    {
        _waypointActive = false;
        ok = false;
        timelost = false;
        _Playeractiv = false;
        t = 0;
    }
}
