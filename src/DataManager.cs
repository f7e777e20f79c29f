/*
 * On Start, copies saved progress, stats and settings from PlayerPrefs into GameInfo.savedata,
 * falling back to a default when a key is missing. It then calls DataCall, switches to a
 * fullscreen 1920x1080 resolution and turns off screen sleep.
 */
using UnityEngine;

public class DataManager : MonoBehaviour
{
    void Start()
    {
        // 첫번째 실행을 알려주는 데이터
        GameInfo.savedata.FirstPlay = PlayerPrefs.GetInt("FirstPlay", 0);
        GameInfo.savedata.FirstTutorial = PlayerPrefs.GetInt("FirstTutorial", 0);
        GameInfo.savedata.FirstUpgrade = PlayerPrefs.GetInt("FirstUpgrade", 0);
        GameInfo.savedata.FirstSetting = PlayerPrefs.GetInt("FirstSetting", 0);
        GameInfo.savedata.StageInfoProgress = PlayerPrefs.GetInt("StageInfoProgress", 0);

        // 상태
        GameInfo.savedata.HP = PlayerPrefs.GetInt("HP", 0);
        GameInfo.savedata.GUARD = PlayerPrefs.GetInt("GUARD", 0);
        GameInfo.savedata.ColorGem = PlayerPrefs.GetInt("ColorGem", 0);
        GameInfo.savedata.STAR = PlayerPrefs.GetInt("STAR", 0);
        // Defaults to 1 rather than 0.
        GameInfo.savedata.CurSuccessStage = PlayerPrefs.GetInt("CurSuccessStage", 1);
        GameInfo.savedata.HandMode = PlayerPrefs.GetString("HandMode", "RightHand");
        GameInfo.savedata.Language = PlayerPrefs.GetString("Language", "English");
        GameInfo.savedata.Sound = PlayerPrefs.GetString("Sound", "On");

        // Reads keys 2Theme_Lock to 5Theme_Lock into Lock[0] to Lock[3]. With no default given, a
        // missing key reads as 0.
        for (int i = 0; i <= 3; i++)
        {
            GameInfo.savedata.Lock[i] = PlayerPrefs.GetInt((i + 2) + "Theme_Lock");
        }
        // 콤보 획득 데이터
        for (int i = 0; i <= 5; i++)
        {
            // Keys are 1-based and the array is 0-based: i = 0, j = 1 gives key 0-1Combo, stored
            // in Combo[0, 0]. This covers six themes of 20 stages each.
            for (int j = 1; j <= 20; j++)
            {
                string key = i + "-" + j + "Combo";
                // 저장된 콤보 불러오기
                GameInfo.savedata.Combo[i, j - 1] = PlayerPrefs.GetInt(key, 0);

                for (int k = 0; k < 3; k++)
                {
                    // For example, 0-1-2Achieve goes into Achieve[0, 0, 2], with three
                    // achievements per stage.
                    string achieveKey = i + "-" + j + "-" + k + "Achieve";
                    // 저장된 업적 불러오기
                    GameInfo.savedata.Achieve[i, j - 1, k] = PlayerPrefs.GetInt(achieveKey, 0);
                }
            }
        }

        // 기타 초기화
        GameInfo.savedata.DataCall();

        // 해상도 변경
        Screen.SetResolution(1920, 1080, true);

        // 화면 슬립 비활성화
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
}
