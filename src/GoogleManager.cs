using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Google Play Games sign-in through Unity's Social API; the title closes once it answers.
/// </summary>
public class GoogleManager : MonoBehaviour
{
    // 씬의 EventSystem
    public EventSystem EventSys;

    // 로그인 시작 여부
    [HideInInspector]
    public bool bLoginSwitch;

    #region Singleton
    private static GoogleManager instance = null;

    public static GoogleManager GetInstance()
    {
        if (instance == null)
            instance = GameObject.FindObjectOfType<GoogleManager>();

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

    // Signed in or not, the title closes once the answer comes.
    public void LoginGPGS(StartSceneManager _Title)
    {
        Social.localUser.Authenticate((bool success) =>
        {
            Debug.Log("Login : " + success);
            _Title.Close();
        });
    }
}
