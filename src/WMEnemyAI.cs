/*
 * Enemy AI that patrols random NavMesh waypoints, spots the player with two timed rays, chases,
 * and kills at close range. Update stops everything once the player is flagged dead. Otherwise it
 * runs SerchPlayer, which sets ok from the rays and drives the chase and lose-sight timers, then
 * MovePoint, which patrols while no chase or damage pause is active. _Playeractiv, _waypointActive
 * and _fonaricHelth are the shared state that decides which of these moves the agent. On a kill, a
 * coroutine holds the player at _pointPlayer and points the camera at the enemy's head until
 * GameOver stops it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class WMEnemyAI : enemHealth {

    private NavMeshAgent navagent;

    public float Raydistans = 20f;   // дистанция луча
    public LayerMask _mask;
    /// <summary>
    /// Seconds spent on one patrol leg before a new point is picked, even if the point was not
    /// reached.
    /// </summary>
    public float _timerD = 180f;
    private AudioSource _aSourse;
    public AudioClip[] _aClips;
    public Transform[] _WayPoint;
    private Animator anim;      //анимация врага
    private Animator animplayer;    //анимация камеры плеера
    private GameObject _player;   //поиск иргока
    public int wayPointIndex;   //точки индекса
    private float PlayerDistans; //дистанция до плеера
    public float _fitedistans;  // дистанция убийства врагом
    /// <summary>
    /// Times the current patrol leg against _timerD; reset when a new point is chosen or the chase
    /// ends.
    /// </summary>
    public float t = 0f;
    [Tooltip("для таймера если застрял")] public float _tReap = 5f;
    [Tooltip("Угол обзора у Противника")] public float AnglV = 80f;
    /// <summary>
    /// Accumulates seen time until it reaches _wateAgr, then the chase starts.
    /// </summary>
    private float _tagr = 0f;
    [Tooltip("задержка чтобы сагрится")] public float _wateAgr = 0.6f;
    public bool _Playeractiv;
    public bool _waypointActive;
    private bool timelost;
    public bool ok;
    public float _timerlost = 4f;
    /// <summary>
    /// Seconds since the player was last seen; reaching _timerlost ends the chase.
    /// </summary>
    public float TLtime = 0f;
    public float _navspeed = 2.5f;
    public float navRunspeed = 5.5f;
    [Tooltip("стоит возле точки")] public float _waitToPoint = 2f;
    public GameObject _pointPlayer; //поинт позиции плеера когда будет убит камера будет следить за местом его смерти.
    public float vectUp = .4f;
    public float vectDown = -.5f;
    private Camera _camPlayer;
    public GameObject _headpoint;  //высота головы игрока
    private bool _doorpregrad;   // atack to door; 
    public bool _fonaricHelth;  // удар фонарем по голове
    public bool Testcam;
    public float _navspeedVew;
    private RaycastHit hitgolova;
    private RaycastHit hitsNogi;

    private FPSCharControlerPlayer _fpschar;
    public float _ptm;
    public bool _infoplayerDead;
    private Rigidbody _rigbody;
    /// <summary>
    /// Gates the sight rays to one pair per interval.
    /// </summary>
    private float _timerRaycast;    // игониравать частоту пуска луча
    public float testdistans;
    [Tooltip("частота пуска луча")] public float _interval = .4f;   // частота  пуска луча
    public float _fildOfview = 35f;   // угол камер плеера. если смерть.
    public float fildtime = 2f;
   
    
    // Use this for initialization
    void Start () {
        _rigbody = GetComponent<Rigidbody>();
        // Waypoints come from an EnemWaypoint component on the same object and replace any set in
        // the Inspector.
        _WayPoint = GetComponent<EnemWaypoint>()._enemySpountPoint;
        navagent = GetComponent<NavMeshAgent>();
        _aSourse = GetComponent<AudioSource>();
        anim = GetComponent<Animator>();
        // The Animator may sit on a child object instead.
        if (anim == null)
        {
            anim = GetComponentInChildren<Animator>();
        }
        t = 0f;
        _camPlayer = Camera.main;
        animplayer = _camPlayer.GetComponent<Animator>();
        _player = GameObject.FindGameObjectWithTag("Player");
        _fpschar = _player.GetComponent<FPSCharControlerPlayer>();
        _fonaricHelth = false;
        Testcam = false;
        ok = false;
        _Playeractiv = false;
        _waypointActive = true;
        // Picks the first patrol target before any Update, so MovePoint always has a valid index.
        ChangPoint();
        // 50 is the baseline priority that OnTriggerExit restores.
        navagent.avoidancePriority = 50;
    }

    private void Update()
    {
        _infoplayerDead = FPSCharControlerPlayer._playerdead;
        // Once the player is dead, the agent and the walk animation stop, and no sensing or
        // movement runs.
        if (_infoplayerDead)
        {
            navagent.speed = 0f;
            anim.SetFloat("Forward", 0f);
            return;
        }
        _navspeedVew = navagent.velocity.magnitude;
        SerchPlayer();
        MovePoint();
    }

    private void SerchPlayer()
    {
        Quaternion newRot = Quaternion.LookRotation(_player.transform.position - transform.position);
        float angle = Quaternion.Angle(transform.rotation, newRot);

        PlayerDistans = Vector3.Distance(transform.position+ Vector3.up*.2f, _player.transform.position);
        // The ray interval cannot be shorter than one frame. At 60 fps (0.0167 s) an _interval of
        // 0.4 stays, but if a frame takes 0.5 s, that becomes the interval.
        float leng = _interval;
        if (Time.deltaTime > leng)
        {
            leng = Time.deltaTime;
        }
        
        //луч драв 
        if ((angle < AnglV) && (PlayerDistans < (Raydistans+1f)))
        {
            // One ray aims vectUp above the player's pivot and one aims vectDown below it; either
            // ray hitting the player sets ok.
            Ray LighrRay1 = new Ray(_headpoint.transform.position, (_player.transform.position + Vector3.up * vectUp - _headpoint.transform.position));
            Ray LighrRay2 = new Ray(_headpoint.transform.position, (_player.transform.position + Vector3.up * vectDown - _headpoint.transform.position));
            // Between casts, ok keeps the last ray result.
            if (_timerRaycast >= leng)
            {

                _timerRaycast = 0f;
                Debug.DrawRay(_headpoint.transform.position, (_player.transform.position + Vector3.up * vectUp - _headpoint.transform.position));
                Debug.DrawLine(_headpoint.transform.position, (_player.transform.position + Vector3.up * vectDown));
                // The non-short-circuit | casts both rays every time, so both hit structs are
                // refreshed before the tag checks below.
                if ((Physics.Raycast(LighrRay1, out hitgolova, Raydistans, _mask)) | (Physics.Raycast(LighrRay2, out hitsNogi, Raydistans, _mask)))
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
                    else
                    {
                        ok = false;
                    }

                    // The kill check happens only on frames when the rays run, and it needs sight
                    // plus PlayerDistans below _fitedistans.
                    if (ok && (PlayerDistans < _fitedistans))
                    {
                        Dead();
                    }
                }
                else
                {
                    ok = false;
                }
            }
            // The timer advances only while the player is inside the view cone and range.
            _timerRaycast += Time.deltaTime;
        }
        else
        {
            ok = false;
        }

        //если видет то активируется и проверяет расстояние масимальное оли нет

        if (ok && !_Playeractiv)
        {
            // With _wateAgr 0.6, ok must hold for about 0.6 s of frames before the chase starts.
            // _tagr is not cleared if sight is lost before then.
            _tagr += Time.deltaTime;
            if (_tagr >= _wateAgr)     // время задержки преследования
            {
                _Playeractiv = true;
                _fonaricHelth = false;
                _tagr = 0.0f;
            }
        }

        //если включилось преследование и сохраняется поведение.
        //если была потерян ВЕРНУТЬСЯ В ЦЕПОЧКУ ВОЙПОИНТОВ

        if (!ok && _Playeractiv)
        {
            timelost = true;
            LostPlayer();
        }

        // Neither seeing nor chasing re-enables patrol, but MovePoint still waits for
        // _fonaricHelth to clear.
        if (!ok && !_Playeractiv)
        {
            timelost = true;
            _waypointActive = true;
        }
        // Called every frame, but it acts only while _Playeractiv is set.
        MoveToPlayer();
    }

    /// <summary>
    /// если потеря зрения то он продолжает погоню _timerlost секунд
    /// </summary>
    private void LostPlayer()
    {
        // _waypointActive is false during a chase, so this branch runs until TLtime reaches
        // _timerlost. With 4 s, for example, the enemy keeps heading to the player's live position
        // for 4 s after losing sight.
        if (timelost && !_waypointActive)
        {
            if (TLtime < _timerlost)
            {
                MoveToPlayer();
            }
            TLtime += Time.deltaTime;
            if (TLtime >= _timerlost)
            {
                // Clearing the chase state hands control back to MovePoint on the next frame.
                _doorpregrad = false;
                _Playeractiv = false;
                _aSourse.Stop();
                _waypointActive = true;
                t = 0f;
                timelost = false;
                TLtime = 0f;
            }
        }
        else
        {
            TLtime = 0f;
        }
    }

    /// <summary>
    /// приняла урон
    /// </summary>
    public override void TakeDamage()
    {
        // Runs the base enemHealth damage handling before starting the pause.
        base.TakeDamage();
        _fonaricHelth = true;
        FonarTake();
    }

    private void FonarTake()
    {
        // A hit outside a chase halts the agent and turns it a step toward the player. FlFonar
        // clears the pause after _waitToPoint seconds.
        if (_fonaricHelth && !_Playeractiv)
        {
            _waypointActive = false;
            navagent.speed = 0f;
            anim.SetFloat("Forward", 0f);
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(_player.transform.position - transform.position), Time.deltaTime*5f);
            Invoke("FlFonar", _waitToPoint);
        }
        Invoke("FlFonar", _waitToPoint);
    }
    private void FlFonar()
    {
        _fonaricHelth = false;
    }

    /// <summary>
    /// приоритет прохода толпы этем
    /// </summary>
    /// <param name="other"></param>
    private void OnTriggerEnter(Collider other)
    {
        // Random priorities among touching enemies give NavMeshAgent avoidance different ranks to
        // resolve, instead of all sharing 50.
        if (other.tag == "Enemy")
        {
            navagent.avoidancePriority = UnityEngine.Random.Range(10, 90);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Enemy")
        {
            navagent.avoidancePriority = 50;
        }
    }

    /// <summary>
    /// точки построенные
    /// </summary>
    private void MovePoint()
    {
        // Patrol runs only with no chase and no damage pause.
        if (_waypointActive && !_fonaricHelth && !_Playeractiv)
        {
            AuMonstTolk(0, 10f);
            t += Time.deltaTime;
            // A leg ends when _timerD elapses or the agent is within 1.25 of the point. The enemy
            // then waits until _ptm exceeds _waitToPoint before choosing again.
            if ((t > _timerD) || (navagent.remainingDistance <= 1.25f))   // время остановки
            {
                _ptm += Time.deltaTime;
                if (_ptm > _waitToPoint)  //время ожидания
                {
                    ChangPoint();
                    t = 0f;
                    _tReap = 0f;
                    _ptm = 0f;
                }
            }

            // Stall detection: the agent moves slower than _navspeed minus 1 while still far from
            // the point, and 4 s of that picks a new point. With _navspeed 2.5, the threshold is
            // 1.5.
            if ((navagent.velocity.magnitude < _navspeed - 1.0f) && navagent.remainingDistance > 1.25f)
            {    // если не двигаеться и не достиг еще цели
                _tReap += Time.deltaTime;
                if (_tReap >= 4f)       // для таймера если число больше менять точку
                {
                    ChangPoint();
                    t = 0f;
                    _tReap = 0f;
                }
            }
            else
            {
                _tReap = 0f;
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

    private void ChangPoint()
    { //смена точки
        // Integer Random.Range excludes the max, so any index from 0 to Length-1 can come out,
        // including the current one.
        wayPointIndex = UnityEngine.Random.Range(0, _WayPoint.Length);
    }

    /// <summary>
    ///   Движение к ПИГОКУ
    /// </summary>
    private void MoveToPlayer()
    {
        // если включено преследование то отключение waypoints m включает погоню
        if (_Playeractiv)
        {
            _fonaricHelth = false;  //отменяет фонарь
            AuMonstTolk(1, 25f);
            _waypointActive = false;
            _Playeractiv = true;
            //Если игрок вошел дверь то погони не будит.
            if (!_doorpregrad) //если запрет то следует погоня за плеером
            {
                // Rotation is slerped by Time.deltaTime*5 each frame, on top of the agent's own
                // steering.
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(_player.transform.position - transform.position), Time.deltaTime * 5f);
                navagent.speed = navRunspeed;
                navagent.SetDestination(_player.transform.position);
                if (navagent.velocity.magnitude != 0f)
                {
                    anim.SetFloat("Forward", 1f);
                }
                else anim.SetFloat("Forward", 0f);
            }
            else
            {
                // While _doorpregrad is set, the enemy holds still instead of chasing; LostPlayer
                // clears it when the chase ends.
                navagent.speed = 0f;
                anim.SetFloat("Forward", 0f);
            }
        }
    }

    /// <summary>
    /// герой мертв и враг возле ГГ
    /// </summary>
    private void Dead()
    {
        // Skipped if the player was already flagged dead when Update read the flag this frame.
        if (!_infoplayerDead)
        {
            if (_aSourse.isPlaying)
            {
                _aSourse.Stop();
            }
            _fpschar.DeadPlayer();
            _player.GetComponent<FPSCharControlerPlayer>().OffPL();
            navagent.speed = 0f;
            // Disabling the agent stops navigation. GetUp stays true until GameOver clears it 1.5
            // s later.
            navagent.enabled=false;
            anim.SetFloat("Forward", 0f);
            anim.SetBool("GetUp", true);
            _Playeractiv = false;
            _waypointActive = false;
            _rigbody.useGravity = false;
            // The coroutine runs every frame until GameOver calls StopAllCoroutines 1.5 s later.
            StartCoroutine(EnPlayerDead());
            Invoke("GameOver", 1.5f);
        }
    }

    /// <summary>
    /// выключение анимации если мертв
    /// </summary>
    private void GameOver()
    {
        animplayer.SetBool("Camfield", false);
        anim.SetBool("GetUp", false);
        StopAllCoroutines();    //останавливает анимацию камеры герою не дает сдвинуться
    }

    /// <summary>
    /// звук враги
    /// </summary>
    /// <param name="audclip"></param>
    /// <param name="_dist"></param>
    private void AuMonstTolk(int audclip, float _dist)
    {
        // _dist becomes maxDistance: 10 for the patrol clip, 25 for the chase clip.
        _aSourse.clip = _aClips[audclip];
        _aSourse.maxDistance = _dist;
        if (!_aSourse.isPlaying)
        {
            _aSourse.Play();
        }
    }

    IEnumerator EnPlayerDead()
    {
        while (true)
        {
            // Each frame, the field of view eases toward _fildOfview at rate fildtime, the camera
            // looks at the enemy's head point, and the player is held at _pointPlayer.
            Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, _fildOfview, Time.deltaTime * fildtime);
            _camPlayer.transform.LookAt(_headpoint.transform.position);
            _player.transform.position = _pointPlayer.transform.position;
            yield return null;
        }
    }
}
