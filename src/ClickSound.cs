using UnityEngine;

/// <summary>
/// Plays the UI click at the sound volume of the settings.
/// </summary>
public class ClickSound : MonoBehaviour
{
    static ClickSound instance;
    private AudioSource source;

    public static ClickSound Instance
    {
        get
        {
            if (instance == null)
            {
                // When no click sound exists yet, builds a kept object that carries one.
                GameObject cs = new GameObject("ClickSound");
                DontDestroyOnLoad(cs);
                instance = cs.AddComponent<ClickSound>();
            }
            return instance;
        }
    }

    void Awake()
    {
        source = gameObject.AddComponent<AudioSource>();
    }

    public void PlaySound()
    {
        source.volume = SettingsManager.Instance.soundVolume;
        source.Play();
    }
}
