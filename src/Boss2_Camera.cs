using UnityEngine;

/// <summary>
/// The boss stage's camera: scrolls with the player horizontally and keeps its height.
/// </summary>
public class Boss2_Camera : MonoBehaviour
{
    // 플레이어와의 가로 간격
    public float fOffsetX;

    void Update()
    {
        Transform t_player = GameManager.Call().GetPlayerTrans();
        transform.position = new Vector3(t_player.position.x + fOffsetX, transform.position.y, transform.position.z);
    }
}
