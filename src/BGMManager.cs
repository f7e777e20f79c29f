using UnityEngine;

/// <summary>
/// Plays the background music tracks set in the scene.
/// </summary>
public class BGMManager : MonoBehaviour
{
    public AudioClip[] BGM;

    private AudioSource Audio;

    #region Singleton
    private static BGMManager instance = null;

    public static BGMManager Call()
    {
        if (instance == null)
            instance = GameObject.FindObjectOfType<BGMManager>();

        return instance;
    }

    void Awake()
    {
        instance = this;
        Audio = GetComponent<AudioSource>();
    }

    void OnDestroy()
    {
        instance = null;
    }
    #endregion

    // n번째 배경음 반복 재생
    public void PlayBGM(int n)
    {
        Audio.clip = BGM[n];
        Audio.loop = true;
        Audio.Play();
    }
}
