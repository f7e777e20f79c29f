/*
 * Controls the tutorial runner. The player holds a colour stance to pass coloured blocks and jump
 * pads of the same colour, jumps when grounded, and flickers when hit. Update works out grounding,
 * keeps the run animation in step with the stance, and reads keys off mobile; on mobile, the
 * public Set methods are the way in. SetJump only sets a flag, and FixedUpdate applies it as an
 * impulse. Hits add to the combo and spawn particles, while damage starts Flicker, which can begin
 * the tutorial retry.
 */
using UnityEngine;
using System.Collections;

public class TutorialPlayer : MonoBehaviour 
{
	private Rigidbody rigidBody;
	private Transform t;
	private Animator anim;

	public enum PlayerColorStance
	{
		Yellow,
		Blue,
		Red,
		Rainbow,
		Idle
	}

	[HideInInspector]
	public PlayerColorStance playerColor;

	private SpriteRenderer sr;
	private bool bIsFlicker;

	private bool bIsGround;
	private bool bIsJump;

	public GameObject ProtectEffect;

	//////////

	private bool bMobileVersion = true;

	// Use this for initialization
	void Awake () 
	{
		rigidBody = gameObject.GetComponent<Rigidbody> ();
		t = gameObject.GetComponent<Transform> ();
		anim = gameObject.GetComponent<Animator> ();
		sr = gameObject.GetComponent<SpriteRenderer> ();

		playerColor = PlayerColorStance.Idle;

		bIsFlicker = false;

		bIsGround = true;
		bIsJump = false;

		anim.SetTrigger ("tRunIdle");

		// Only Android and iOS count as mobile; every other platform, including the editor, uses
		// the keyboard.
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			bMobileVersion = true;
		}
		else
		{
			bMobileVersion = false;
		}
	}
	
	// Update is called once per frame
	void Update() 
	{
		SetState ();
		SetAnimation ();

		if(!bMobileVersion)
		{
			KeyInput ();
		}


	}

	//키보드==============================================
	void KeyInput()
	{
		if(Input.GetKeyDown(KeyCode.Space))
		{
			SetJump ();
		}

		// Held keys are checked every frame in the order Q, A, S, D. With none held, the stance
		// returns to Idle every frame, which also hides ProtectEffect.
		if (Input.GetKey (KeyCode.Q)) {
			SetRainbow ();
		} else if (Input.GetKey (KeyCode.A)) {
			SetRed ();
		} else if (Input.GetKey (KeyCode.S)) {
			SetBlue ();
		} else if (Input.GetKey (KeyCode.D)) {
			SetYellow ();
		} else {
			SetIdle ();
		}
	}
	//==============================================
	void FixedUpdate ()
	{
		Jump ();
	}

	public void SetJump()
	{
		// Grounding comes from the latest SetState. FixedUpdate uses the flag up once, so several
		// presses before that step give a single impulse.
		if (bIsGround)
		{
			bIsJump = true;
			TutorialComboManager.instance.PlaySE (1);
		}
	}

	public void SetRed()
	{
		playerColor = PlayerColorStance.Red;
	}

	public void SetYellow()
	{
		playerColor = PlayerColorStance.Yellow;
	}

	public void SetBlue()
	{
		playerColor = PlayerColorStance.Blue;
	}

	public void SetRainbow()
	{
		playerColor = PlayerColorStance.Rainbow;
	}

	public void SetIdle()
	{
		ProtectEffect.SetActive (false);

		playerColor = PlayerColorStance.Idle;
	}
		
	void SetState()
	{
		// Grounded means a local height of 0.026 or less, not a physics contact check.
		if (t.localPosition.y <= 0.026f) {
			bIsGround = true;
		} else {
			bIsGround = false;
		}
	}
	void Jump()
	{
		if (!bIsJump) {
			return;
		}
		rigidBody.AddForce (Vector3.up * 0.8f, ForceMode.Impulse);
		bIsJump = false;
	}

	void SetAnimation()
	{
		// Each trigger fires only when layer 0 is not already in that state, so it is not set
		// again every frame. Rainbow reuses the idle run and shows ProtectEffect, and only SetIdle
		// hides it.
		switch(playerColor)
		{
		case PlayerColorStance.Yellow	:	if (!isSameAnimation ("Base Layer.Run_Yellow")) {
					anim.SetTrigger ("tRunYellow");
				}
				break;	
		case PlayerColorStance.Blue		:	if (!isSameAnimation ("Base Layer.Run_Blue")) {
					anim.SetTrigger ("tRunBlue");
				}
				break; 
		case PlayerColorStance.Red		:	if (!isSameAnimation ("Base Layer.Run_Red")) {
					anim.SetTrigger ("tRunRed");
				}
				break; 
		case PlayerColorStance.Rainbow	:	if (!isSameAnimation ("Base Layer.Run_Idle")) {
					anim.SetTrigger ("tRunIdle");
				}

				ProtectEffect.SetActive (true);
				break; 
		case PlayerColorStance.Idle		:	if (!isSameAnimation ("Base Layer.Run_Idle")) {
					anim.SetTrigger ("tRunIdle");
				}
				break; 
		}
	}
	bool isSameAnimation(string name)
	{
		if (anim.GetCurrentAnimatorStateInfo (0).fullPathHash == Animator.StringToHash (name)) {
			return true;
		}
		return false;
	}
	//////////

	void OnTriggerEnter(Collider _col)
	{
		//모든 상태에게 가로막히는 블록
		if (CheckCollision (_col, "Yellow", PlayerColorStance.Yellow)) {
			// A pass ends handling here. A mismatch has already caused damage and falls through,
			// but the later checks use other tags, so they do nothing.
			return;
		}
		if (CheckCollision (_col, "Blue", PlayerColorStance.Blue)) {
			return;
		}
		if (CheckCollision (_col, "Red", PlayerColorStance.Red)) {
			return;
		}


		//점프대
		if (CheckCollision (_col, "YellowJumpingPlat", PlayerColorStance.Yellow)) {
			// A jump pad pass also adds to the combo and spawns particles before the sound plays
			// and the 1.3 upward impulse is applied; the wrong colour causes damage instead.
			TutorialComboManager.instance.PlaySE (2);
			rigidBody.AddForce (Vector3.up * 1.3f, ForceMode.Impulse);
		}
		if (CheckCollision (_col, "BlueJumpingPlat", PlayerColorStance.Blue)) {
			TutorialComboManager.instance.PlaySE (2);
			rigidBody.AddForce (Vector3.up * 1.3f, ForceMode.Impulse);
		}
		if (CheckCollision (_col, "RedJumpingPlat", PlayerColorStance.Red)) {
			TutorialComboManager.instance.PlaySE (2);
			rigidBody.AddForce (Vector3.up * 1.3f, ForceMode.Impulse);
		}



		//장애물
		if (_col.tag == "Black" && playerColor != PlayerColorStance.Rainbow) {
			TutorialComboManager.instance.PlaySE (2);
			StartCoroutine (Flicker ());
		}
	}

	bool CheckCollision (Collider _col, string _tag, PlayerColorStance color)
	{
		// Example: a Blue player touching a "Red" block plays sound 0 and flickers. A Red or
		// Rainbow player instead adds to the combo and spawns particle index 2, which is the
		// block's colour, not the player's.
		if (_col.tag == _tag && playerColor != color && playerColor != PlayerColorStance.Rainbow) {
			TutorialComboManager.instance.PlaySE (0);
			StartCoroutine (Flicker ());
			return false;
		} else if (_col.tag == _tag && playerColor == color || _col.tag == _tag && playerColor == PlayerColorStance.Rainbow) {
			TutorialComboManager.instance.AddCombo ();
			TutorialParticleManager.instance.PixelParticleInstance ((int)color, t.localPosition);
			return true;
		}
		return false;
	}
	//데미지
	IEnumerator Flicker()
	{
		// The combo resets on every hit, even during a flicker; in that case only the blinking is
		// skipped.
		TutorialComboManager.instance.ResetCombo ();

		if (bIsFlicker) {
			yield break;
		}

		bIsFlicker = true;
		int count = 0;
		// The retry coroutine starts at most once while TutorialManager's flag stays set.
		if(!TutorialManager.instance.bIsTutorialRetry){
			StartCoroutine (TutorialManager.instance.ReTryTutorial ());
			TutorialManager.instance.bIsTutorialRetry = true;
		}

		// Three cycles of 0.2 s transparent and 0.2 s white give 1.2 s of blinking.
		while (count < 3) {
			sr.color = new Color (1, 1, 1, 0);
			yield return new WaitForSeconds (0.2f);
			sr.color = Color.white;
			yield return new WaitForSeconds (0.2f);
			count++;
		}
		bIsFlicker = false;
	}
}
