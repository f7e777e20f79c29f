/*
 * Gives the stage one reachable manager through Call, finds and caches the player's PlayerMove on
 * first use, and redraws the life images whenever PlayerState loses a life.
 */
using UnityEngine;

/// <summary>
/// Finds the stage's player and shows one life image per life it has.
/// </summary>
public class GameManager : MonoBehaviour
{
    // 목숨 이미지
    public GameObject[] LifeImage;

    private PlayerMove PlayerM;

    #region Singleton
    private static GameManager instance = null;

    public static GameManager Call()
    {
        // A destroyed instance compares equal to null, so the search runs again.
        if (instance == null)
            instance = GameObject.FindObjectOfType<GameManager>();

        return instance;
    }

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }
    #endregion

    public PlayerMove GetPlayerMove()
    {
        if (PlayerM == null)
        {
            PlayerM = FindObjectOfType<PlayerMove>();
        }
        return PlayerM;
    }

    public Transform GetPlayerTrans()
    {
        return GetPlayerMove().transform;
    }

    // 목숨 UI 갱신
    public void LifeUi()
    {
        int iLife = GetPlayerMove().GetComponent<PlayerState>().iLife;
        // With iLife 1 and two images, image 0 stays shown and image 1 is hidden.
        for (int i = 0; i < LifeImage.Length; i++)
        {
            LifeImage[i].SetActive(i < iLife);
        }
    }
}
