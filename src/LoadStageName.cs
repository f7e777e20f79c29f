using UnityEngine;

/// <summary>
/// The theme and stage this scene holds, set in the scene.
/// </summary>
public class LoadStageName : MonoBehaviour
{
    public int ThemeNumber;
    public int StageNumber;

    #region Singleton
    private static LoadStageName instance = null;

    public static LoadStageName Call()
    {
        if (instance == null)
            instance = GameObject.FindObjectOfType<LoadStageName>();

        return instance;
    }

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }
    #endregion
}
