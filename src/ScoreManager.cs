/*
 * Keeps one flag for the stage's end: PlayerState.TakeDamage sets it on the last life, and
 * PlayerMove.FixedUpdate reads it each physics step.
 */
using UnityEngine;

/// <summary>
/// Keeps whether the stage has ended.
/// </summary>
public class ScoreManager : MonoBehaviour
{
    private bool bGameOver;

    #region Singleton
    private static ScoreManager instance = null;

    public static ScoreManager Call()
    {
        // A destroyed instance compares equal to null, so the lookup runs again.
        if (instance == null)
            instance = GameObject.FindObjectOfType<ScoreManager>();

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

    // 스테이지 종료
    public void GameOver()
    {
        bGameOver = true;
    }

    public bool isGameOver()
    {
        return bGameOver;
    }
}
