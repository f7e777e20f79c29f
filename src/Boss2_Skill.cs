/*
 * Runs a boss that stays at a fixed offset from the camera, mirrors its HP on a slider and
 * launches color-coded attacks. Most attacks pick a random index from 0 to 2, start an animation
 * or effect, and tag the hit boxes with a color name. Beam attacks set m_BeamMove, and Update's
 * BreathBeam then slides t_Beam left, resizes its colliders and resets it. While bIsBreakGround is
 * true, OnTriggerEnter2D makes colored or ground tiles fall, fade and be destroyed. When HP
 * reaches zero, Update runs the death steps once and hands the player to EndPoint.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Boss2_Skill : MonoBehaviour
{
    /// <summary>
    /// Set once by Update when HP reaches zero. After that, BallAttack, Debuff, Breath, TailBeam
    /// and RainbowBeamEffSetActive return early, and OnTriggerEnter2D ignores contacts.
    /// </summary>
    [HideInInspector]
    public bool IsDeath;

    /// <summary>
    /// Seconds since the last hit. GetDamage resets it to 0, and Flicker tints the sprite red while
    /// it is at or below 0.1.
    /// </summary>
    private float FlickerTime;

    /// <summary>
    /// Awake uses this as the slider maximum, and each GetDamage call removes 1, so the default
    /// takes 150 hits.
    /// </summary>
    public float Boss_HP = 150;

    public Slider BossHpSlider;

    private Transform t;
    private Animator anim;
    public Animator Tail_anim;
    public Animator Ball_anim;
    private SpriteRenderer Spr; // Flicker용 Sprite

    // Beam
    private Transform t_Camera;
    public Transform t_Beam;
    public ParticleSystem[] beamEff = new ParticleSystem[3];
    public GameObject[] Beam_Box = new GameObject[5];
    /// <summary>
    /// Filled in Awake from Beam_Box in the same order, so index i is the collider of Beam_Box[i].
    /// </summary>
    private BoxCollider2D[] Beam_Box_Coll = new BoxCollider2D[5];
    /// <summary>
    /// Local units per second that the beam moves left. Breath sets 25; the tail beam and the
    /// rainbow beam set 15.
    /// </summary>
    public float m_fBemaMoveSpeed = 15.0f;
    /// <summary>
    /// True while the beam is sweeping. BreathBeam clears it once the beam passes x = -50.
    /// </summary>
    bool m_BeamMove;

    // Tail
    public GameObject[] Tail_Box = new GameObject[3];

    // Debuff
    [HideInInspector]
    public Debuff_Color debuffCol = Debuff_Color.None;
    public enum Debuff_Color { Yellow, Blue, Red, None }
    public GameObject[] debuffEff = new GameObject[3]; // 0 : Magenta, 1 : Cyan, 2 : Yellow
    /// <summary>
    /// Seconds left on debuffCol. Debuff sets it to 3, and Update counts it down and resets the
    /// color to None once it is no longer positive.
    /// </summary>
    public float fDebuff_Cnt;

    // Breath
    public GameObject[] FireEff = new GameObject[3]; // 0 : Magenta, 1 : Cyan, 2 : Yellow
    /// <summary>
    /// Collider sizes for the beam boxes: index 0 is applied while the beam is between x -30 and
    /// -50, and index 1 when it is reset.
    /// </summary>
    private Vector2[] vec_breathBeam = new Vector2[] { new Vector2(3, 20), new Vector2(3, 5) };

    // RainbowBeam
    public ParticleSystem RainbowBeam;

    // Information
    public bool bIsBreakGround;

    public GameObject GameStartActiveObject;
    public GameObject OriginCanvas;

    private Transform t_player;

    EndPoint end;
    /// <summary>
    /// The color index chosen by TailBeamAnimation and read by TailBeam half a second later.
    /// </summary>
    int curColor = 0;
    /// <summary>
    /// Needs five Beam_Box entries, each with a BoxCollider2D; otherwise the loop below throws.
    /// </summary>
    void Awake()
    {
        Spr = gameObject.GetComponent<SpriteRenderer>();
        t = gameObject.GetComponent<Transform>();
        anim = gameObject.GetComponent<Animator>();

        BossHpSlider.maxValue = Boss_HP;
        BossHpSlider.value = Boss_HP;

        for (int i = 0; i < 5; i++)
        {
            Beam_Box_Coll[i] = Beam_Box[i].GetComponent<BoxCollider2D>();
        }
    }

    void Start()
    {
        // Update reads this camera every frame, so a Boss2_Camera must exist when Start runs.
        t_Camera = FindObjectOfType<Boss2_Camera>().gameObject.GetComponent<Transform>();
    }

    void Update()
    {
        // Keeps the boss 25 units right of the camera's x at a fixed height, so it scrolls along
        // with the camera.
        t.localPosition = new Vector3(t_Camera.localPosition.x + 25, 22.1f, 0);

        // Setting IsDeath inside the block makes these steps run only once. StopAllCoroutines ends
        // running GroundFadeOut fades, but Invoke calls still fire, so their targets check IsDeath
        // themselves.
        if (!IsDeath && Boss_HP <= 0)
        {
            OriginCanvas.SetActive(false);
            Tail_anim.gameObject.SetActive(false);
            IsDeath = true;
            StopAllCoroutines();
            anim.SetTrigger("tDeath");

            if (t_player == null)
            {
                t_player = GameManager.Call().GetPlayerTrans();
            }
            // Ends the stage through EndPoint as if the player had reached it.
            EndPoint end = FindObjectOfType<EndPoint>();
            end.OnPlayerTrigger(t_player.gameObject);
        }

        // Once the countdown drops to zero or below, the debuff color goes back to None on every
        // frame.
        if (fDebuff_Cnt > 0)
        {
            fDebuff_Cnt -= Time.deltaTime;
        }
        else
        {
            debuffCol = Debuff_Color.None;
        }

        BreathBeam();
        BossHpSlider.value = Boss_HP;
        Flicker();
    }

    /// <summary>
    /// Maps keys to the same attacks, as listed below.
    /// </summary>
    void KeyInput()
    {
        if (Input.GetKeyDown(KeyCode.Z))
        {
            TailBeamAnimation();
        }
        if (Input.GetKeyDown(KeyCode.X))
        {
            TailStab();
        }
        if (Input.GetKeyDown(KeyCode.C))
        {
            anim.SetTrigger("tDebuff");
        }
        if (Input.GetKeyDown(KeyCode.V))
        {
            RainbowBeamAnimation();
        }
        if (Input.GetKeyDown(KeyCode.B))
        {
            anim.SetTrigger("tAttack");
        }
        if (Input.GetKeyDown(KeyCode.N))
        {
            anim.SetTrigger("tBallAttack");
        }
    }

    /*DB List
     N : BallAttack
     B : Attack
     V : RainbowBeam
     C : Debuff
     X : TailStab
     Z : TailBeam
     */
    // 보스가 등장하는 게임 오브젝트를 활성화 시킨다.
    public void StartGameObject()
    {
        GameStartActiveObject.SetActive(true);
    }

    public void BallAttack()
    {
        if (IsDeath)
            return;

        // Range(0, 3) with integer bounds returns 0, 1 or 2, so all three cases are reachable.
        switch (UnityEngine.Random.Range(0, 3))
        {
            case 0:
                Ball_anim.SetTrigger("tBlue_Ball");
                break;

            case 1:
                Ball_anim.SetTrigger("tRed_Ball");
                break;

            case 2:
                Ball_anim.SetTrigger("tYellow_Ball");
                break;
        }
    }

    public void Debuff()
    {
        if (IsDeath)
            return;
        fDebuff_Cnt = 3;
        // The same index picks both the effect object and the color: 0 gives Blue, 1 gives Red and
        // 2 gives Yellow.
        int rnd = UnityEngine.Random.Range(0, 3);
        SetDebuffEff(rnd);
        switch (rnd)
        {
            case 0:
                debuffCol = Debuff_Color.Blue;
                break;

            case 1:
                debuffCol = Debuff_Color.Red;
                break;

            case 2:
                debuffCol = Debuff_Color.Yellow;
                break;
        }
    }

    // 디버프 이펙트 온
    void SetDebuffEff(int rnd)
    {
        debuffEff[rnd].SetActive(true);
        // DisableDebuffEff turns off all three effects after 2.5 s, before the 3 s debuff timer
        // expires.
        Invoke("DisableDebuffEff", 2.5f);
    }

    // 디버프 이펙트 오프
    public void DisableDebuffEff()
    {
        for (int i = 0; i < 3; i++)
        {
            debuffEff[i].SetActive(false);
        }
    }

    // 브레스 (불뿜기)
    public void Breath()
    {
        if (IsDeath)
            return;
        // The breath keeps bIsBreakGround false so it does not knock out ground tiles, and it
        // sweeps at 25. Its fire effect is turned off after 1.5 s.
        string s = string.Empty;

        switch (UnityEngine.Random.Range(0, 3))
        {
            case 0:
                FireEff[0].SetActive(true);
                s = "Blue";
                break;

            case 1:
                FireEff[1].SetActive(true);
                s = "Red";
                break;

            case 2:
                FireEff[2].SetActive(true);
                s = "Yellow";
                break;
        }

        // Assigning a tag that is not defined in the Tag Manager throws, so Blue, Red and Yellow
        // must exist as tags.
        for (int i = 0; i < 5; i++)
        {
            Beam_Box[i].tag = s;
        }

        m_BeamMove = true;
        m_fBemaMoveSpeed = 25;
        bIsBreakGround = false;
        Invoke("BreathFinished", 1.5f);
    }

    // 불뿜기 이펙트 종료
    void BreathFinished()
    {
        for (int i = 0; i < 3; i++)
        {
            FireEff[i].SetActive(false);
        }
    }


    /// <summary>
    /// Starting from the reset x of -8, a speed of 25 reaches -30 after 22/25 = 0.88 s and -50
    /// after 42/25 = 1.68 s. At 15, those times are about 1.47 s and 2.8 s.
    /// </summary>
    void BreathBeam()
    {
        if (m_BeamMove)
        {
            t_Beam.localPosition += new Vector3(-m_fBemaMoveSpeed * Time.deltaTime, 0, 0);

            // Between -30 and -50, the first size is reapplied every frame.
            if (t_Beam.localPosition.x < -30)
            {
                for (int i = 0; i < 5; i++)
                {
                    Beam_Box_Coll[i].size = vec_breathBeam[0];
                }
            }
            if (t_Beam.localPosition.x < -50)
            {
                for (int i = 0; i < 5; i++)
                {
                    Beam_Box_Coll[i].size = vec_breathBeam[1];
                }
                bIsBreakGround = false;
                m_BeamMove = false;
                // Puts the beam back at its start point, ready for the next attack.
                t_Beam.localPosition = new Vector3(-8, -10, 0);
            }
        }
    }

    // 꼬리찌르기
    public void TailStab()
    {
        // Tags the three tail boxes with the stab color and turns on ground breaking. The flag
        // stays on until Breath or the end of a beam sweep clears it.
        string s = string.Empty;

        switch (UnityEngine.Random.Range(0, 3))
        {
            case 0:
                Tail_anim.SetTrigger("tStab_Blue");
                s = "Blue";
                break;

            case 1:
                Tail_anim.SetTrigger("tStab_Red");
                s = "Red";
                break;

            case 2:
                Tail_anim.SetTrigger("tStab_Yellow");
                s = "Yellow";
                break;
        }

        for (int i = 0; i < 3; i++)
        {
            Tail_Box[i].tag = s;
        }

        bIsBreakGround = true;
    }

    // 플레이어 공격에 맞았을 때 불리는 함수
    public void GetDamage()
    {
        Boss_HP -= 1;
        // A hit restarts the flicker, so the sprite is red for the next 0.1 s.
        FlickerTime = 0;
    }

    // Animation Event 부분에 붙여놨음.
    public void TailBeamAnimation()
    {
        // The color is stored in curColor for the TailBeam call 0.5 s later. A second call within
        // that time overwrites it, so both pending beams use the newer color.
        int num = UnityEngine.Random.Range(0, 3);

        switch (num)
        {
            case 0:  // Beam On
                Tail_anim.SetTrigger("tBeam_Blue");
                break;
            case 1:
                Tail_anim.SetTrigger("tBeam_Red");
                break;
            case 2:
                Tail_anim.SetTrigger("tBeam_Yellow");
                break;
        }
        curColor = num;
        Invoke("TailBeam", 0.5f);
    }

    // 꼬리에서 나오는 빔 2콤보
    public void TailBeam()
    {

        if (IsDeath)
            return;
        string s = string.Empty;

        // Maps curColor to the matching beamEff entry and tag name, using the same order as the
        // triggers above.
        switch (curColor)
        {
            case 0: // 0 : Magenta
                beamEff[0].gameObject.SetActive(true);
                beamEff[0].Play();
                s = "Blue";
                break;

            case 1:
                beamEff[1].gameObject.SetActive(true);
                beamEff[1].Play();
                s = "Red";
                break;

            case 2:
                beamEff[2].gameObject.SetActive(true);
                beamEff[2].Play();
                s = "Yellow";
                break;
        }

        for (int i = 0; i < 5; i++)
        {
            Beam_Box[i].tag = s;
        }

        bIsBreakGround = true;
        m_BeamMove = true;
        m_fBemaMoveSpeed = 15;
    }

    // Animation Event 부분에 붙여놨음.
    public void RainbowBeamAnimation()
    {
        // The boxes are tagged Rainbow right away, and the beam itself starts 0.5 s later.
        Tail_anim.SetTrigger("tBeam_Rainbow");
        for (int i = 0; i < 5; i++)
        {
            Beam_Box[i].tag = "Rainbow";
        }
        Invoke("RainbowBeamEffSetActive", 0.5f);
    }
    // 무지개빔을 쏘는 함수
    public void RainbowBeamEffSetActive()
    {
        if (IsDeath)
            return;
        RainbowBeam.Play();
        bIsBreakGround = true;
        m_BeamMove = true;
        m_fBemaMoveSpeed = 15f;
    }

    // 보스 피격시에 반짝 거림.
    void Flicker()
    {
        // After a hit at time 0, the sprite stays red until FlickerTime exceeds 0.1 s, then white
        // until the next hit.
        FlickerTime += Time.deltaTime;
        if (FlickerTime > 0.1f)
        {
            Spr.color = Color.white;
        }
        else
        {
            Spr.color = Color.red;
        }
    }
    /// <summary>
    /// Runs only while ground breaking is on and the boss is alive. It turns Ground or colored
    /// tiles into falling debris: gravity 0.3, a smaller collider, a fade, and destruction after 2
    /// s. The Rigidbody2D check keeps a tile from being handled twice. Tiles need a BoxCollider2D
    /// and a SpriteRenderer.
    /// </summary>
    void OnTriggerEnter2D(Collider2D _col)
    {
        if (!bIsBreakGround)
            return;
        if (IsDeath)
            return;

        if (_col.tag.Equals("Ground") || _col.tag.Equals("Red") || _col.tag.Equals("Blue") || _col.tag.Equals("Yellow"))
        {
            if (_col.gameObject.GetComponent<Rigidbody2D>() == null)
            {
                _col.gameObject.AddComponent<Rigidbody2D>();
                _col.gameObject.GetComponent<Rigidbody2D>().gravityScale = 0.3f;
                _col.gameObject.GetComponent<BoxCollider2D>().size = new Vector2(0.6f, 0.3f);

                // Only fully opaque tiles fade; tiles that are already translucent just fall and
                // are destroyed.
                if (_col.gameObject.GetComponent<SpriteRenderer>().color.a >= 1)
                {
                    StartCoroutine(GroundFadeOut(_col.gameObject.GetComponent<SpriteRenderer>()));
                }
                Destroy(_col.gameObject, 2);
            }
        }
    }

    /// <summary>
    /// Alpha drops by 0.5 per second, so an opaque tile reaches 0 after about 2 s, in step with its
    /// destruction. The null check ends the loop once the renderer is destroyed.
    /// </summary>
    public IEnumerator GroundFadeOut(SpriteRenderer _spr)
    {
        while (_spr != null && _spr.color.a > 0)
        {
            _spr.color = new Color(_spr.color.r, _spr.color.g, _spr.color.b, _spr.color.a - 0.5f * Time.deltaTime);
            yield return null;
        }
    }
}
