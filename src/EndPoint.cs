/*
 * Ends a level for the player, either when an object tagged Player enters this trigger or when the
 * boss calls OnPlayerTrigger. It marks game over in ScoreManager and moves the EndFilter animator
 * to the player to start its black fade. It also stores the player's position as PlayerStopPoint
 * and puts the four model renderers on the Default sorting layer.
 */
using UnityEngine;

public class EndPoint : MonoBehaviour {

    private PlayerMove PlayerM;

    private SpriteRenderer Player_OriginModel;
    private SpriteRenderer Player_MagentaModel;
    private SpriteRenderer Player_CyanModel;
    private SpriteRenderer Player_YellowModel;

    // 검정색 필터
    private Animator EndFilterAnim;

    void Start()
    {
        // Requires a scene object named EndFilter with an Animator.
        EndFilterAnim = GameObject.Find("EndFilter").GetComponent<Animator>();
    }

    public void OnPlayerTrigger(GameObject _Player)
    {
        ScoreManager.Call().GameOver();
        EndFilterAnim.gameObject.transform.position = _Player.transform.position;
        EndFilterAnim.SetTrigger("EndBlackOn");

        // Fetched lazily, because the boss can call this method directly.
        if (PlayerM == null)
        {
            PlayerM = GameManager.Call().GetPlayerMove();
        }

        PlayerM.PlayerStopPoint = new Vector2(_Player.transform.position.x, _Player.transform.position.y);

        // 플레이어 레이어 초기화
        Initialization_ForPlayerLayer(_Player);
    }

    // 플레이어 여부 체크
    void OnTriggerEnter2D(Collider2D _col)
    {
        if (_col.tag.Equals("Player"))
        {
            // 엔드 포인트
            OnPlayerTrigger(_col.gameObject);
        }
    }

    /// <summary>
    /// Requires child objects named exactly Model(Origin), Model(Magenta), Model(Cyan) and
    /// Model(Yellow). Transform.Find returns null for a missing child, so GetComponent would then
    /// fail.
    /// </summary>
    void Initialization_ForPlayerLayer(GameObject _Player)
    {
        // Origin
        Player_OriginModel = _Player.transform.Find("Model(Origin)").GetComponent<SpriteRenderer>();
        // Magenta
        Player_MagentaModel = _Player.transform.Find("Model(Magenta)").GetComponent<SpriteRenderer>();
        // Cyan
        Player_CyanModel = _Player.transform.Find("Model(Cyan)").GetComponent<SpriteRenderer>();
        // Yellow
        Player_YellowModel = _Player.transform.Find("Model(Yellow)").GetComponent<SpriteRenderer>();

        Player_OriginModel.sortingLayerName = "Default";
        Player_MagentaModel.sortingLayerName = "Default";
        Player_CyanModel.sortingLayerName = "Default";
        Player_YellowModel.sortingLayerName = "Default";

    }
}
