/*
 * Counts the tutorial's combo and plays its sound effects on this object's AudioSource; other
 * scripts reach it through the static instance that Awake sets.
 */
using UnityEngine;

public class TutorialComboManager : MonoBehaviour
{
	public static TutorialComboManager instance = null;

	// Sound effects set in the scene
	public AudioClip[] SE;
	private AudioSource Audio;

	[HideInInspector]
	public int iCombo;

	//Unity Method--------------------------------------------------------------------------------
	void Awake()
	{
		instance = this;
		Audio = GetComponent<AudioSource>();
	}

	void OnDestroy()
	{
		instance = null;
	}
	//--------------------------------------------------------------------------------------------

	public void PlaySE(int n)
	{
		// n must index SE, and the new clip replaces any clip that is playing.
		Audio.clip = SE[n];
		Audio.Play();
	}

	public void AddCombo()
	{
		iCombo++;
	}

	public void ResetCombo()
	{
		iCombo = 0;
	}
}
