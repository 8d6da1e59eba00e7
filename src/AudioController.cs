using UnityEngine;

/// <summary>
/// Plays the game's clips by name: music loops, effects play once. Nothing plays while the
/// player has turned music or sound off.
/// </summary>
public class AudioController : Singleton<AudioController>
{
    /// <summary>
    /// One clip for each sound name in ConstanceTag.
    /// </summary>
    public AudioClip[] clips = new AudioClip[0];
    private AudioSource music;
    private AudioSource efx;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        music = gameObject.AddComponent<AudioSource>();
        music.loop = true;
        efx = gameObject.AddComponent<AudioSource>();
    }

    public static void PlayMusic(string name)
    {
        if (GameManager.Instance.isOnMusic)
        {
            Instance.music.clip = Instance.FindClip(name);
            Instance.music.Play();
        }
    }

    public static void PlayEfxClip(string name)
    {
        if (GameManager.Instance.isOnSound)
        {
            Instance.efx.PlayOneShot(Instance.FindClip(name));
        }
    }

    private AudioClip FindClip(string name)
    {
        return System.Array.Find(clips, clip => clip.name == name);
    }
}
