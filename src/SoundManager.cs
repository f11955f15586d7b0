using UnityEngine;

/// <summary>
/// Plays the game's sounds on its own AudioSource and the background music on its first child's.
/// One instance lives across scenes.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;

    // Set when the free daily wheel was earned from the main screen.
    public static bool isFromMainPFreeFortuneWheel = false;

    public AudioClip soundButton;
    public AudioClip soundCurrency;
    public AudioClip soundGameOver;
    public AudioClip soundGameOverStrip;
    public AudioClip soundGiftShake;
    public AudioClip soundLevelUnlocked;
    public AudioClip soundPlayerDeath;
    public AudioClip soundRewarded;
    public AudioClip soundTapperCurrency;
    public AudioClip soundTick;

    private AudioSource soundSource;
    private AudioSource bgmSource;

    void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
        soundSource = GetComponent<AudioSource>();
        bgmSource = transform.GetChild(0).GetComponent<AudioSource>();
    }

    public void PlaySound(AudioClip clip)
    {
        PlaySound(clip, false, 1f);
    }

    public void PlaySound(AudioClip clip, bool loop, float volume)
    {
        soundSource.loop = loop;
        soundSource.volume = volume;
        soundSource.clip = clip;
        soundSource.Play();
    }

    public void PlayBGM()
    {
        bgmSource.loop = true;
        bgmSource.Play();
    }

    public void StopBGM()
    {
        bgmSource.Stop();
    }

    public void ToggleMute()
    {
        soundSource.mute = !soundSource.mute;
        bgmSource.mute = soundSource.mute;
    }
}
