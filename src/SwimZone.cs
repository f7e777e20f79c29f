/*
 * Runs a water hazard that follows the player and cycles through coloured phases on random timers.
 * OriginalWater clears the colour flags and schedules WaterChange. WaterChange then picks one of
 * three colour animations, and each colour has two variants. The public Red, Blue and Yellow
 * WaterOn methods raise a colour flag and schedule the return to OriginalWater. In every physics
 * step, WaterChecker damages the player while a raised flag has no matching switch on PlayerState.
 */
using UnityEngine;

public class SwimZone : MonoBehaviour 
{

  private PlayerState PlayerS;
  private GameObject Player;

  private Animator Anim;

  private bool bRedWaterSwitch;
  private bool bBlueWaterSwitch;
  private bool bYellowWaterSwitch;

  // Use this for initialization
  void Start ()
  {
    Anim = GetComponent<Animator>();
    PlayerS = FindObjectOfType<PlayerState> ();
    // Start needs a PlayerState somewhere in the scene; if none exists, FindObjectOfType returns
    // null and this line throws.
    Player = PlayerS.gameObject;

    OriginalWater ();
  }
	
  void FixedUpdate () 
  {
    if (ScoreManager.Call().isGameOver()) {
      return;
    }

    WaterChecker ();
  }

  //수영존 함수--------------------------------------------------------------------------------------------
  // 기본 보라색 물
  void OriginalWater()
  {
    // Returning here on game over stops the cycle, because WaterChange is not scheduled again.
    if (ScoreManager.Call().isGameOver()) {
      return;
    }
    bRedWaterSwitch = false;
    bBlueWaterSwitch = false;
    bYellowWaterSwitch = false;

    ResetWaterAnim ();

    // Within this class, only the three WaterOn methods schedule OriginalWater again. So the cycle
    // keeps going only if one of them is called after each colour animation starts.
    Invoke ("WaterChange", Random.Range (0.3f, 1.0f));
  }

  //애니메이션 초기화
  void ResetWaterAnim()
  {
    Anim.SetBool ("Original", true);
    Anim.SetBool ("Maz1", false);
    Anim.SetBool ("Maz2", false);
    Anim.SetBool ("Cyan1", false);
    Anim.SetBool ("Cyan2", false);
    Anim.SetBool ("Yellow1", false);
    Anim.SetBool ("Yellow2", false);
  }

  void WaterChange() //물 바꿔줌
  {
    Anim.SetBool ("Original", false);

    // The integer Random.Range leaves out its maximum, so this picks 1, 2 or 3. The chosen colour
    // animation then starts 0.3 to 0.8 s later.
    switch (Random.Range (1, 4)) 
    {
    case 1	:	Invoke ("MazWater", Random.Range (0.3f, 0.8f));		break;	//보라물	
    case 2	:	Invoke ("CyanWater", Random.Range (0.3f, 0.8f));		break;	//청록물
    case 3	:	Invoke ("YellowWater", Random.Range (0.3f, 0.8f));	break;	//노란물
    }
  }

  void MazWater()
  {
    switch (Random.Range (1, 3)) 
    {
    case 1	:	Anim.SetBool ("Maz1", true);		break;
    case 2	:	Anim.SetBool ("Maz2", true);		break;
    }
  }
  void CyanWater()
  {
    switch (Random.Range (1, 3)) 
    {
    case 1	:	Anim.SetBool ("Cyan1", true);		break;
    case 2	:	Anim.SetBool ("Cyan2", true);		break;
    }
  }
  void YellowWater()
  {
    switch (Random.Range (1, 3)) 
    {
    case 1	:	Anim.SetBool ("Yellow1", true);		break;
    case 2	:	Anim.SetBool ("Yellow2", true);		break;
    }
  }

  //방해받는 조건--------------------------------------------------------------------------------------------
  void WaterChecker()	//무슨 색에 걸리는지 체크
  {
    // The hazard snaps to the player in every physics step. Damage also repeats in every step
    // while a flag stays raised without a matching switch, until OriginalWater clears the flag 0.3
    // to 1.0 s later.
    transform.position = Player.transform.position;

    if (bRedWaterSwitch && PlayerS.bRedSwitch == false) {
      PlayerS.TakeDamage ();
    }
    if (bBlueWaterSwitch && PlayerS.bBlueSwitch == false) {
      PlayerS.TakeDamage ();
    }
    if (bYellowWaterSwitch && PlayerS.bYellowSwitch == false) {
      PlayerS.TakeDamage ();
    }
  }

  public void RedWaterOn()
  {
    bRedWaterSwitch = true;
    Invoke ("OriginalWater", Random.Range (0.3f, 1.0f));

    // When the player is protected, CorrectColor(0) runs first. A matching switch then applies
    // this colour's code (1 here, 2 for blue, 3 for yellow) and AddProtection(1).
    if (PlayerS.bProtect) 
    {
      PlayerS.CorrectColor (0);
    }

    if (PlayerS.bRedSwitch) 
    {
      PlayerS.CorrectColor (1);
      PlayerS.AddProtection(1);
    }
  }

  public void BlueWaterOn()
  {
    bBlueWaterSwitch = true;
    Invoke ("OriginalWater", Random.Range (0.3f, 1.0f));

    if (PlayerS.bProtect) 
    {
      PlayerS.CorrectColor (0);
    }

    if (PlayerS.bBlueSwitch) 
    {
      PlayerS.CorrectColor (2);
      PlayerS.AddProtection(1);
    }
  }

  public void YellowWaterOn()
  {
    bYellowWaterSwitch = true;
    Invoke ("OriginalWater", Random.Range (0.3f, 1.0f));

    if (PlayerS.bProtect) 
    {
      PlayerS.CorrectColor (0);
    }

    if (PlayerS.bYellowSwitch) 
    {
      PlayerS.CorrectColor (3);
      PlayerS.AddProtection(1);
    }
  }
}
