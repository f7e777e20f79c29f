/*
 * Adds one life to the scene's PlayerState and refreshes the life UI; it adds nothing once iLife
 * is 2 or more.
 */
using UnityEngine;

public class CheatKey : MonoBehaviour
{
    // 체력
    PlayerState PlayerS;

    void Start()
    {
        PlayerS = FindObjectOfType<PlayerState>();        
    }


    // 체력 채우기
    void HeartUp()
    {
        if (PlayerS.iLife >= 2)
            return;
        PlayerS.iLife += 1;
        GameManager.Call().LifeUi();
    }


}
