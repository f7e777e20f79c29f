/*
 * Switches the background music to track 2, then loads MainMenu if this object is named
 * credit_alpha and StageSelect otherwise.
 */
using UnityEngine;

public class CutScene : MonoBehaviour {

    // BGM 매니저
    private BGMManager BGM_Manager;

    // 넘어가는 함수
    public void ToNextScene()
    {
        BGMManager.Call().PlayBGM(2);

        if (this.gameObject.name == "credit_alpha")
        {
            Application.LoadLevel("MainMenu");
        }
        else
        {
            Application.LoadLevel("StageSelect");
        }
    }
}
