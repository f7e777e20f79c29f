using UnityEngine;

/// <summary>
/// Runs the player right, jumps from the ground or swims up in water, and stops at the stop point
/// once the stage is over.
/// </summary>
public class PlayerMove : MonoBehaviour
{
    public bool bRunMode = true;
    public bool bSwimMode;

    // 점프 버튼
    [HideInInspector]
    public bool bJumpTouch;

    // 스테이지 종료 후 멈추는 위치
    [HideInInspector]
    public Vector2 PlayerStopPoint;

    public float fRunSpeed = 6f;
    public float fJumpPower = 12f;
    public float fSwimPower = 4f;

    private Rigidbody2D rigid;
    private PlayerState PlayerS;
    private bool bIsGround;

    void Awake()
    {
        rigid = GetComponent<Rigidbody2D>();
        PlayerS = GetComponent<PlayerState>();
    }

    void Update()
    {
        if (!PlayerS.bMobileVersion)
        {
            bJumpTouch = Input.GetKey(KeyCode.Space);
        }
    }

    void FixedUpdate()
    {
        if (ScoreManager.Call().isGameOver())
        {
            transform.position = Vector3.MoveTowards(transform.position, PlayerStopPoint, fRunSpeed * Time.deltaTime);
            rigid.velocity = new Vector2(0, 0);
            return;
        }

        if (bRunMode)
        {
            transform.position += new Vector3(fRunSpeed * Time.deltaTime, 0, 0);
        }

        if (!bJumpTouch)
        {
            return;
        }
        // In water the same input lifts the player instead of jumping.
        if (bSwimMode)
        {
            rigid.velocity = new Vector2(rigid.velocity.x, fSwimPower);
        }
        else if (bIsGround)
        {
            bIsGround = false;
            rigid.velocity = new Vector2(rigid.velocity.x, fJumpPower);
        }
    }

    void OnCollisionEnter2D(Collision2D _col)
    {
        if (_col.gameObject.tag.Equals("Ground"))
        {
            bIsGround = true;
        }
    }
}
