/*
 * Each frame, plays the TV animation that matches TutorialManager's current step. Steps not listed
 * leave the animation as it is.
 */
using UnityEngine;

public class TutorialTv : MonoBehaviour 
{
	private Animator anim;

	// Use this for initialization
	void Awake () 
	{
		anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		switch (TutorialManager.instance.CurStep) 
		{
		case TutorialManager.TutorialStep.TutorialStep1	:	
			SetAnimation ("Base Layer.Tv_Change", "tChange");
			break;
		case TutorialManager.TutorialStep.TutorialStep2	:	
			SetAnimation ("Base Layer.Tv_Jump", "tJump");
			break;
		case TutorialManager.TutorialStep.TutorialStep3	:	
			SetAnimation ("Base Layer.Tv_Guard", "tGuard");
			break;
		case TutorialManager.TutorialStep.TutorialStep4	:	
			SetAnimation ("Base Layer.Tv_JumpBox", "tJumpBox");
			break;
		}
	}
	void SetAnimation(string name, string trigger)
	{
		// The trigger fires only when layer 0 is not already in the named state, so it stops being
		// set once that state is reached.
		if (anim.GetCurrentAnimatorStateInfo (0).fullPathHash != Animator.StringToHash (name)) {
			anim.SetTrigger (trigger);
		}
	}
}
