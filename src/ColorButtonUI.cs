/*
 * UI button handlers that forward presses to the scene's PlayerState and PlayerMove: color
 * changes, protection held while the button is down (mobile only), and a jump touch flag.
 */
using UnityEngine;

public class ColorButtonUI : MonoBehaviour {

    [HideInInspector]
    public PlayerState PlayerS;

    [HideInInspector]
    public PlayerMove PlayerM;

    public bool Red_Button;
    public bool Blue_Button;
    public bool Yellow_Button;

    // Red버튼 : 빨간색,  Blue버튼 : 파란색,  Yellow버튼 : 노란색

    void Start()
    {
        PlayerS = FindObjectOfType<PlayerState>();
        PlayerM = FindObjectOfType<PlayerMove>();
    }

    /// <summary>
    /// The inspector flags choose the color. If several are set, each matching call runs, in the
    /// order Red, Blue, Yellow.
    /// </summary>
    public void ColorChange()
    {
        if (Red_Button)
        {
            PlayerS.RedOn();
        }
        if (Blue_Button)
        {
            PlayerS.BlueOn();
        }
        if (Yellow_Button)
        {
            PlayerS.YellowOn();
        }
    }

    public void ToWhite()
    {
        PlayerS.WhiteOn();
    }

    /// <summary>
    /// The down and up handlers must be wired to press and release so that bProtectButton does not
    /// stay true.
    /// </summary>
    public void ProtectionButtonDownInput()
    {
        if(PlayerS.bMobileVersion)
        {
            PlayerS.bProtectButton = true;
        }

    }

    public void ProtectionButtonUpInput()
    {
        if (PlayerS.bMobileVersion)
        {
            PlayerS.bProtectButton = false;
        }
    }

    public void JumpTouchOn()
    {
        PlayerM.bJumpTouch = true;
    }

    public void JumpTouchOff()
    {
        PlayerM.bJumpTouch = false;
    }

}
