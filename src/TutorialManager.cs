using UnityEngine;
using System.Collections;

public class TutorialManager : MonoBehaviour
{
	public static TutorialManager instance = null;

	// Change color, Jump, Guard, Jump box: the TV's clips
	public enum TutorialStep
	{
		TutorialStep1,
		TutorialStep2,
		TutorialStep3,
		TutorialStep4
	}

	public TutorialStep CurStep;

	[HideInInspector]
	public bool bIsTutorialRetry;

	// Retry notice set in the scene
	public GameObject RetryNotice;

	//Unity Method--------------------------------------------------------------------------------
	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		instance = null;
	}
	//--------------------------------------------------------------------------------------------

	// Shows the retry notice while the player flickers (3 x 0.4 s), then lets the next hit retry.
	public IEnumerator ReTryTutorial()
	{
		RetryNotice.SetActive(true);
		yield return new WaitForSeconds(1.2f);
		RetryNotice.SetActive(false);
		bIsTutorialRetry = false;
	}
}
