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
    if (ScoreManager.Call().isGameOver()) {
      return;
    }
    bRedWaterSwitch = false;
    bBlueWaterSwitch = false;
    bYellowWaterSwitch = false;

    ResetWaterAnim ();

    float Time = Random.Range (0.3f, 1.0f);
    Invoke ("WaterChange", Time);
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

    int Random_1 = Random.Range (1, 4);
    switch (Random_1) 
    {
    case 1	:	{float Time = Random.Range (0.3f, 0.8f);		Invoke ("MazWater", Time);		break;}	//보라물	
    case 2	:	{float Time = Random.Range (0.3f, 0.8f);		Invoke ("CyanWater", Time);		break;}	//청록물
    case 3	:	{float Time = Random.Range (0.3f, 0.8f);		Invoke ("YellowWater", Time);	break;}	//노란물
    }
  }

  void MazWater()
  {
    int Random_2 = Random.Range (1, 3);
    switch (Random_2) 
    {
    case 1	:	Anim.SetBool ("Maz1", true);		break;
    case 2	:	Anim.SetBool ("Maz2", true);		break;
    }
  }
  void CyanWater()
  {
    int Random_2 = Random.Range (1, 3);
    switch (Random_2) 
    {
    case 1	:	Anim.SetBool ("Cyan1", true);		break;
    case 2	:	Anim.SetBool ("Cyan2", true);		break;
    }
  }
  void YellowWater()
  {
    int Random_2 = Random.Range (1, 3);
    switch (Random_2) 
    {
    case 1	:	Anim.SetBool ("Yellow1", true);		break;
    case 2	:	Anim.SetBool ("Yellow2", true);		break;
    }
  }

  //방해받는 조건--------------------------------------------------------------------------------------------
  void WaterChecker()	//무슨 색에 걸리는지 체크
  {
    transform.position = Player.transform.position;

    if (bRedWaterSwitch && PlayerS.bRedSwitch == false) {
      PlayerS.TakeDamged ();
    }
    if (bBlueWaterSwitch && PlayerS.bBlueSwitch == false) {
      PlayerS.TakeDamged ();
    }
    if (bYellowWaterSwitch && PlayerS.bYellowSwitch == false) {
      PlayerS.TakeDamged ();
    }
  }

  public void RedWaterOn()
  {
    bRedWaterSwitch = true;
    float Time = Random.Range (0.3f, 1.0f);
    Invoke ("OriginalWater", Time);

    if (PlayerS.bProtect) 
    {
      PlayerS.CorrectColor (0);
    }

    if (PlayerS.bRedSwitch) 
    {
      PlayerS.CorrectColor (1);
      PlayerS.AddProtetion(1);
    }
  }

  public void BlueWaterOn()
  {
    bBlueWaterSwitch = true;
    float Time = Random.Range (0.3f, 1.0f);
    Invoke ("OriginalWater", Time);

    if (PlayerS.bProtect) 
    {
      PlayerS.CorrectColor (0);
    }

    if (PlayerS.bBlueSwitch) 
    {
      PlayerS.CorrectColor (2);
      PlayerS.AddProtetion(1);
    }
  }

  public void YellowWaterOn()
  {
    bYellowWaterSwitch = true;
    float Time = Random.Range (0.3f, 1.0f);
    Invoke ("OriginalWater", Time);

    if (PlayerS.bProtect) 
    {
      PlayerS.CorrectColor (0);
    }

    if (PlayerS.bYellowSwitch) 
    {
      PlayerS.CorrectColor (3);
      PlayerS.AddProtetion(1);
    }
  }
}
