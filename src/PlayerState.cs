using UnityEngine;

/// <summary>
/// The player's color, guard and lives; on the desktop build keys stand in for the buttons.
/// </summary>
public class PlayerState : MonoBehaviour
{
    // 목숨
    public int iLife = 2;

    [HideInInspector]
    public bool bMobileVersion;

    // 가드 버튼, 가드 상태
    [HideInInspector]
    public bool bProtectButton;
    [HideInInspector]
    public bool bProtect;

    // 색상
    [HideInInspector]
    public bool bRedSwitch;
    [HideInInspector]
    public bool bBlueSwitch;
    [HideInInspector]
    public bool bYellowSwitch;

    // 수영 게이지
    public GameObject BreathGage;

    // 0 : Guard, 1 : Red, 2 : Blue, 3 : Yellow
    public ParticleSystem[] CorrectEffect = new ParticleSystem[4];

    // 가드 게이지
    public float fProtection;

    // Invincible for as long as TutorialPlayer's Flicker after a hit.
    public float fInvincibleTime = 1.2f;
    private float fInvincible;

    void Awake()
    {
        bMobileVersion = Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
    }

    void Update()
    {
        fInvincible -= Time.deltaTime;

        if (!bMobileVersion)
        {
            KeyInput();
        }
        bProtect = bProtectButton;
    }

    //키보드==============================================
    void KeyInput()
    {
        bProtectButton = Input.GetKey(KeyCode.Q);

        if (Input.GetKey(KeyCode.A))
        {
            RedOn();
        }
        else if (Input.GetKey(KeyCode.S))
        {
            BlueOn();
        }
        else if (Input.GetKey(KeyCode.D))
        {
            YellowOn();
        }
        else
        {
            WhiteOn();
        }
    }

    public void RedOn()
    {
        SetColor(true, false, false);
    }

    public void BlueOn()
    {
        SetColor(false, true, false);
    }

    public void YellowOn()
    {
        SetColor(false, false, true);
    }

    public void WhiteOn()
    {
        SetColor(false, false, false);
    }

    void SetColor(bool _Red, bool _Blue, bool _Yellow)
    {
        bRedSwitch = _Red;
        bBlueSwitch = _Blue;
        bYellowSwitch = _Yellow;
    }

    // 데미지: loses a life, then stays unhurt for a short time; the last life ends the stage.
    public void TakeDamage()
    {
        if (fInvincible > 0 || iLife <= 0)
        {
            return;
        }
        iLife -= 1;
        fInvincible = fInvincibleTime;
        GameManager.Call().LifeUi();

        if (iLife <= 0)
        {
            ScoreManager.Call().GameOver();
        }
    }

    // 맞는 색 이펙트
    public void CorrectColor(int _Index)
    {
        CorrectEffect[_Index].Play();
    }

    public void AddProtection(int _Amount)
    {
        fProtection += _Amount;
    }
}
