/*
 * When an object tagged Player enters this 2D trigger, the script switches that object from
 * running to swimming. It also shows the breath gauge and the swim filter, and sets the camera
 * back to its basic position.
 */
using UnityEngine;

public class EnterSwimZone : MonoBehaviour
{
  public CameraMove CameraMan;
  public PlayerMove PlayerM;
  public PlayerState PlayerS;
  public GameObject SwimFilter;

  void OnTriggerEnter2D(Collider2D _col)
  {
    if (_col.tag == "Player")
    {
      // Both components are fetched again from the colliding object on each entry, overwriting any
      // values set in the Inspector.
      PlayerM = _col.GetComponent<PlayerMove> ();
      PlayerS = _col.GetComponent<PlayerState>();
      PlayerM.bSwimMode = true;			//수영모드가 되면서 러닝모드는 사라짐
      PlayerM.bRunMode = false;

      PlayerS.BreathGage.SetActive (true);	//플레이어 게이지 생김
      SwimFilter.SetActive(true);				//수영필터 생김
      CameraMan.BasicPosition = true;			//카메라 높이 잡아줌
      CameraMan.UpPosition = false;
      CameraMan.DownPosition = false;
      CameraMan.DownRightPosition = false;
    }
  }
}
