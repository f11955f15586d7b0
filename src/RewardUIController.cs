using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The reward pop-up: pays the coins, shows them, and tells its listeners when its animation has
/// ended.
/// </summary>
public class RewardUIController : MonoBehaviour
{
    public Text textReward;
    public float animationTime = 1.5f;
    public bool isMoreCoinsShow = true;

    public event Action CompletedRewardedUIAnimation;

    public void Reward(int coins)
    {
        UserDefaultsHandler.addGems(coins);
        textReward.text = "+" + coins;
        SoundManager.Instance.PlaySound(SoundManager.Instance.soundRewarded);
        Invoke("CompleteAnimation", animationTime);
    }

    void CompleteAnimation()
    {
        gameObject.SetActive(false);
        if (CompletedRewardedUIAnimation != null)
            CompletedRewardedUIAnimation();
    }
}
