/*
 * Spawns short-lived pixel particle prefabs at a given position. Other classes reach it through a
 * static instance that is set while this component exists.
 */
using UnityEngine;

public class TutorialParticleManager : MonoBehaviour
{

	/// <summary>
	/// The most recent Awake wins, and OnDestroy clears the field even if another instance has
	/// replaced it since.
	/// </summary>
	public static TutorialParticleManager instance = null;
	//Pixel Particle Prefap==========================================================================================
	public GameObject[] PixelParticlePrefap;

	//Unity Method--------------------------------------------------------------------------------
	// Use this for initialization
	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		instance = null;
	}
	//--------------------------------------------------------------------------------------------
	//Pixel Particle Method-----------------------------------------------------------------------

	public void PixelParticleInstance (int ParticleIndex, Vector3 vPos)	//Pixel Particle Instance
	{
		// Indices above 3 become 0 or 1, because the integer Random.Range leaves out 2. Block
		// colours 0 to 2, as passed by TutorialPlayer, go through unchanged.
		if (ParticleIndex > 3) {
			ParticleIndex = Random.Range (0, 2);
		}
		GameObject Temp = Instantiate (PixelParticlePrefap [ParticleIndex]);
		// The particle is placed 0.125 below the given point and destroyed after one second.
		Temp.transform.localPosition = vPos - new Vector3(0,0.125f,0);
		Destroy (Temp, 1f);
	}
	//--------------------------------------------------------------------------------------------
}
