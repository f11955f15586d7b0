/*
 * Exposes parameterless public methods that can be hooked up as UI or animation event callbacks.
 * Most of them pass one clip field of the SoundManager singleton to its PlaySound method, and
 * ToggleMute forwards the mute toggle. Nothing is cached, so SoundManager.Instance is read on
 * every call and must exist by then.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SoundPlayMethods : MonoBehaviour
{
    public void ButtonClickSound()
    {
        SoundManager.Instance.PlaySound(SoundManager.Instance.soundButton);
    }
    public void ButtonDiamondSound()
    {
        SoundManager.Instance.PlaySound(SoundManager.Instance.soundCurrency);
    }
    public void ButtonDoorOpenSound()
    {
    }
    public void ButtonGameOverSound()
    {
        SoundManager.Instance.PlaySound(SoundManager.Instance.soundGameOver);
    }

    public void ButtonGameOverStrip()
    {
        SoundManager.Instance.PlaySound(SoundManager.Instance.soundGameOverStrip);
    }
    public void ButtonLevelUnlocked()
    {
        SoundManager.Instance.PlaySound(SoundManager.Instance.soundLevelUnlocked);
    }
    public void ButtonPlaneExplosion()
    {
        // The explosion hook plays the player-death clip, and the gift-box hook below plays the
        // shake clip, so the method names and clip names do not match here.
        SoundManager.Instance.PlaySound(SoundManager.Instance.soundPlayerDeath);
    }
    public void ButtonPlaneGiftBoxOpened()
    {
        SoundManager.Instance.PlaySound(SoundManager.Instance.soundGiftShake);
    }
    public void ButtonProgressBarFill()
    {
    }
    public void ButtonRewardSound()
    {
        SoundManager.Instance.PlaySound(SoundManager.Instance.soundRewarded);
    }
    // Use this for initialization
    void Start()
    {

    }
    /// <summary>
    /// Forwards to SoundManager.Instance, so a toggle from any object that carries this component
    /// acts on the one shared singleton.
    /// </summary>
    public void ToggleMute()
    {
        SoundManager.Instance.ToggleMute();
    }
    // Update is called once per frame
    void Update()
    {

    }
}
