/*
 * Drives the title screens. Except on Team_Logo, the first Space press or left click sets
 * GoogleManager's bLoginSwitch so the step runs only once. It then picks NextScene and its music
 * and starts the Google Play login, passing itself. The Tutorial scene is chosen on the first run
 * from Title_Main, and MainMenu otherwise.
 */
using UnityEngine;

public class StartSceneManager : MonoBehaviour
{
    // 씬 체인지 클래스
    SceneChanger SceneChanger;

    // From에서 설정해주는 NextScene
    public string NextScene;

    // 데이터 리셋
    public bool Reset;

    // 구글 플레이
    private GoogleManager Google_Manager;

    public Animator anim;

    // Use this for initialization
    void Start()
    {
        // SceneChanger를 찾아오는 기능
        this.SceneChanger = GameObject.Find("SceneChanger").GetComponent<SceneChanger>();
        Google_Manager = GameObject.Find("Login_Manager").GetComponent<GoogleManager>();

        if (this.gameObject.name.Equals("Title_Main"))
        {
            anim.SetBool("isTitle", true);
        }


        // Zeroes only the first-run and tutorial-progress keys; stats, combos and settings are
        // kept.
        if (Reset)
        {
            PlayerPrefs.SetInt("FirstPlay", 0);
            PlayerPrefs.SetInt("FirstTutorial", 0);
            PlayerPrefs.SetInt("FirstSetting", 0);
            PlayerPrefs.SetInt("FirstUpgrade", 0);
            PlayerPrefs.SetInt("StageInfoProgress", 0);

        }
    }

    // 입력값에 따라 씬전환
    // Update is called once per frame
    void Update()
    {

        if (this.gameObject.name == "Team_Logo")
        {
            return;
        }


        // 입력 키
        if (Input.GetKeyDown(KeyCode.Space) || Input.GetMouseButtonDown(0))
        {
            // Because the flag lives on GoogleManager, the first click on any title object blocks
            // later clicks on the others too.
            if (!Google_Manager.bLoginSwitch)
            {
                Google_Manager.bLoginSwitch = true;

                if (this.gameObject.name == "Title_Main" && GameInfo.savedata.FirstTutorial == 0)
                {
                    NextScene = "Tutorial";
                    // Only the PlayerPrefs key is set here; GameInfo.savedata.FirstTutorial keeps
                    // its loaded value.
                    PlayerPrefs.SetInt("FirstTutorial", 1);
                    BGMManager.Call().PlayBGM(1);
                }
                else
                {
                    // 넥스트 씬은 MainMenu.
                    NextScene = "MainMenu";
                    BGMManager.Call().PlayBGM(2);
                }
                Debug.Log("hhhhere");
                Google_Manager.LoginGPGS(this);
            }
        }
    }

    public void Close()
    {
        SceneChanger.OpenCloseSwitch("Close");
    }

    // (Hierarchy->Title->Title_SceneManager)의 Animation에 붙인 AnimationEvent를 통해 실행
    void ToNextScene()
    {
        // Uses the NextScene chosen in Update, so the click must come before this animation event.
        SceneChanger.LoadScene(NextScene);
    }
}
