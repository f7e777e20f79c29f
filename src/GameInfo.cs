using UnityEngine;

/// <summary>
/// The saved data DataManager loads at start, shared by every scene.
/// </summary>
public static class GameInfo
{
    public static SaveData savedata = new SaveData();

    public class SaveData
    {
        // 첫 실행 정보
        public int FirstPlay;
        public int FirstTutorial;
        public int FirstUpgrade;
        public int FirstSetting;
        public int StageInfoProgress;

        // 상태
        public int HP;
        public int GUARD;
        public int ColorGem;
        public int STAR;
        public int CurSuccessStage;

        // 설정
        public string HandMode;
        public string Language;
        public string Sound;

        // Lock[0..3] : themes 2 to 5
        public int[] Lock = new int[4];
        // [theme, stage - 1]
        public int[,] Combo = new int[6, 20];
        // [theme, stage - 1, achievement]
        public int[,,] Achieve = new int[6, 20, 3];

        // Puts the loaded settings into force.
        public void DataCall()
        {
            AudioListener.volume = Sound == "On" ? 1f : 0f;
        }
    }
}
