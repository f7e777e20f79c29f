/*
 * Shows at most one tutorial manual per stage load. Start reads the theme and stage from
 * LoadStageName, and if that stage is the next step in StageInfoProgress, it pauses time, loads
 * the matching manual sprite and scales it in. Progress is raised and saved whether or not the
 * manual is shown, so each step appears once, in order. Exit either turns to a second page or
 * closes the manual and resumes time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

// InGame의 Tutorial을 알려주는 스크립트
public class Stage_Tutorial_Info : MonoBehaviour
{
    // 정보
    private Image Information_Image;

    // 정보 크기
    [SerializeField]
    private RectTransform t;

    // 정보 번호
    private int Info_Num;

    void Start()
    {
        Information_Image = this.GetComponent<Image>();

        Tutorial_Information(LoadStageName.Call().ThemeNumber, LoadStageName.Call().StageNumber);
    }

    // 나가기
    public void Exit()
    {
        // Manuals 4 and 13 have a second page. The first Exit loads manual 5 or 14 and zeroes
        // Info_Num, and the next Exit closes the window.
        if (Info_Num == 4 || Info_Num == 13)
        {
            Information_Image.sprite = Resources.Load<Sprite>(string.Format("Information/manual_{0}", (Info_Num + 1)));
            Info_Num = 0;
        }
        else {
            // Undoes the pause set in Tutorial_Information.
            Time.timeScale = 1.0f;
            this.gameObject.SetActive(false);
            
        }

    }


    // 자연스럽게 정보창 생성
    IEnumerator Animation(float _Time)
    {
        // Grows the scale 0.05 per step, then sets full size; real-time waits keep it running
        // while timeScale is 0.
        if (_Time < 1.0f)
        {
            t.localScale = new Vector3(_Time, _Time, _Time);
            _Time += 0.05f;
            yield return new WaitForSecondsRealtime(0.005f);
            // The coroutine is restarted by name with the grown value, since a string-named
            // coroutine takes one argument; from 0 that takes 20 steps.
            StartCoroutine("Animation", _Time);
        }
        else
        {
            t.localScale = new Vector3(1, 1, 1);
        }
    }


    // 스테이지 튜토리얼
    void Tutorial_Information(int _ThemeNumber, int _StageNumber)
    {
        // Only the exact value English selects the first set of manuals. Any other language uses
        // the second set, which is numbered 9 higher (3 versus 12, 7 versus 16).
        bool English;

        if (GameInfo.savedata.Language.Equals("English"))
        {
            English = true;
        }
        else
        {
            English = false;
        }

        switch (_ThemeNumber)
        {
            // Chapter 1 일경우
            case 1:
                switch (_StageNumber)
                {
                    case 1:
                        // 첫단계일경우
                        if (GameInfo.savedata.StageInfoProgress == 0)
                        {
                            // Time is paused while the manual is open; Animation waits in real
                            // time so it still runs.
                            Time.timeScale = 0;
                            // 튜토리얼 시작
                            if (English)
                            {
                                Info_Num = 3;
                            }
                            else {
                                Info_Num = 12;
                            }
                        }
                        // 다음단계 저장기능
                        GameInfo.savedata.StageInfoProgress = Mathf.Max(GameInfo.savedata.StageInfoProgress, 1);
                        PlayerPrefs.SetInt("StageInfoProgress", GameInfo.savedata.StageInfoProgress);
                        break;

                    case 4:
                        if (GameInfo.savedata.StageInfoProgress == 1)
                        {
                            Time.timeScale = 0;
                            if (English)
                            {
                                Info_Num = 7;
                            }
                            else {
                                Info_Num = 16;
                            }
                        }
                        GameInfo.savedata.StageInfoProgress = Mathf.Max(GameInfo.savedata.StageInfoProgress, 2);
                        PlayerPrefs.SetInt("StageInfoProgress", GameInfo.savedata.StageInfoProgress);

                        break;

                    case 20:
                        if (GameInfo.savedata.StageInfoProgress == 2)
                        {
                            Time.timeScale = 0;
                            if (English)
                            {
                                Info_Num = 8;
                            }
                            else
                            {
                                Info_Num = 17;
                            }
                        }
                        GameInfo.savedata.StageInfoProgress = Mathf.Max(GameInfo.savedata.StageInfoProgress, 3);
                        PlayerPrefs.SetInt("StageInfoProgress", GameInfo.savedata.StageInfoProgress);
                        break;
                }
                break;

            // Chapter 2 일경우
            case 2:
                switch (_StageNumber)
                {
                    case 18:
                        if (GameInfo.savedata.StageInfoProgress == 3)
                        {
                            Time.timeScale = 0;
                            if (English)
                            {
                                Info_Num = 9;
                            }
                            else {
                                Info_Num = 18;
                            }
                        }
                        GameInfo.savedata.StageInfoProgress = Mathf.Max(GameInfo.savedata.StageInfoProgress, 4);
                        PlayerPrefs.SetInt("StageInfoProgress", GameInfo.savedata.StageInfoProgress);
                        break;

                    case 19:
                        if (GameInfo.savedata.StageInfoProgress == 4)
                        {
                            Time.timeScale = 0;
                            if (English)
                            {
                                Info_Num = 4;
                            }
                            else {
                                Info_Num = 13;
                            }
                        }

                        GameInfo.savedata.StageInfoProgress = Mathf.Max(GameInfo.savedata.StageInfoProgress, 5);
                        PlayerPrefs.SetInt("StageInfoProgress", GameInfo.savedata.StageInfoProgress);
                        break;
                }
                break;

            case 3:
                switch (_StageNumber)
                {
                    case 1:
                        if (GameInfo.savedata.StageInfoProgress == 5)
                        {
                            Time.timeScale = 0;
                            if (English)
                            {
                                Info_Num = 6;
                            }
                            else
                            {
                                Info_Num = 15;
                            }
                        }

                        GameInfo.savedata.StageInfoProgress = Mathf.Max(GameInfo.savedata.StageInfoProgress, 6);
                        PlayerPrefs.SetInt("StageInfoProgress", GameInfo.savedata.StageInfoProgress);
                        break;
                }
                break;
        }
        // An Info_Num still at 0 means no manual is due, so the object hides itself and timeScale
        // is left alone.
        if (Info_Num == 0)
        {
            this.gameObject.SetActive(false);
        }
        else
        {
            // Loads Information/manual_n from a Resources folder, where n is the number chosen
            // above.
            Information_Image.sprite = Resources.Load<Sprite>(string.Format("Information/manual_{0}", Info_Num));
            StartCoroutine("Animation", 0f);
        }

    }
}
