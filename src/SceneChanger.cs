using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneChanger : MonoBehaviour
{
    /* SceneChanger의 목적은
     * 유일하게 로딩화면이 생기는 InGame에서 타이틀로 나갈 때,
     * 에러가 생기는 것을 방지하기 위해서 별도의 SceneChanger스크립트를 제작
    */

    public GameObject LoadingImage;

    #region Singleton

    /// <summary>
    /// Awake stores the newest instance; Call only searches the scene when none is stored yet.
    /// </summary>
    private static SceneChanger instance = null;

    //--------------------------------------------------------------------------//
    //Function     : Call()                                                    //
    //Description  : 시작 시 다른 오브젝트의 스크립트 함수 호출 가능하게끔 변경//
    //Argument     : 없음 .                                                    //
    //Return value : 없음                                                      //
    //--------------------------------------------------------------------------//
    public static SceneChanger Call()
    {
        if (instance == null)
            instance = GameObject.FindObjectOfType<SceneChanger>();

        return instance;
    }

    void Awake()
    {
        instance = this;
    }

    //--------------------------------------------------------------------------//
    //Function     : OnDestroy()                                               //
    //Description  : 다른 스크립트와의 충돌 방지를 위해 씬 이동시 초기화        //
    //Argument     : 없음 .                                                    //
    //Return value : 없음                                                      //
    //--------------------------------------------------------------------------//
    void OnDestroy()
    {
        // Clearing on destroy keeps Call from returning an object destroyed by a scene change.
        instance = null;
    }
    #endregion

    public Animator anim;

    //--------------------------------------------------------------------------//
    //Function     : OpenCloseSwitch(string _Index)                            //
    //Description  : Animator의 Trigger 동작                                   //
    //Argument     : Animator의 Trigger 이름 .                                 //
    //Return value : 없음                                                      //
    //--------------------------------------------------------------------------//
    public void OpenCloseSwitch(string _Index)
    {
        anim.SetTrigger(_Index);
    }

    //--------------------------------------------------------------------------//
    //Function     : LoadScene(string _SceneName)                              //
    //Description  : 화면전환을 해주는 기능                                    //
    //Argument     : 화면전환 할 Scene의 이름                                  //
    //Return value : 없음                                                      //
    //--------------------------------------------------------------------------//
    public void LoadScene(string _SceneName)
    {
        // Clears the stored event system before leaving the scene.
        GoogleManager.GetInstance().EventSys = null;
        // The load is asynchronous, so the loading image below appears while the next scene is
        // still loading.
        SceneManager.LoadSceneAsync(_SceneName);
        if(this.LoadingImage != null)
        {
            LoadingImage.SetActive(true);
        }
    }
}
