/*
 * Keeps one instance alive across scenes and decides whether a level booster may be offered. An
 * offer needs a rewarded ad that is ready, a progress-bar percentage of at least levelCrossLimit,
 * and a progress level above the last one offered. The static currentLevel records that last
 * level, so each level offers at most once.
 */
using UnityEngine;

public class LevelBoosterController : MonoBehaviour
{
	private static LevelBoosterController _instance;
  	public static LevelBoosterController Instance
  	{
      	get { return _instance; }

      	private set { _instance = value; }
  	}
  	static  int currentLevel=-1;
  	public int levelCrossLimit=50;
    private static int gameCount;
  
    
	void Awake()
	{
        

	    // A later instance returns here without registering itself or persisting across scenes.
	    if (Instance != null)
		{
	        return;
		}

		Instance = this; 

		DontDestroyOnLoad(this.gameObject); 
	}

	 
    public bool CanLevelBoosterNow()
    {
        bool isRewardedAdReady = AdDisplayer.IsRewardedAdReady();
       bool  viewedRunBooster=true;
       bool isReachedLimit=false;

        if (currentLevel < UserDefaultsHandler.getProgressBarLevel())
        {
            viewedRunBooster = false;
        }
        if (UserDefaultsHandler.getProgressBarPercentage() >= levelCrossLimit)
        {
            isReachedLimit= true;
        }
        Debug.Log("current levl ="+currentLevel+" getProgressBarLevel = "+UserDefaultsHandler.getProgressBarLevel());
        // Example: with currentLevel -1, level 3, 60 percent and an ad ready, this returns true
        // and stores 3, and later calls at level 3 return false.
        if(!viewedRunBooster && isReachedLimit && isRewardedAdReady)
            {
                currentLevel=UserDefaultsHandler.getProgressBarLevel();
            return true;
        }

        return false;
    }

    public int getBasicLevelBoosterValue()
    {
        return 1;
    }
      public int getLevelBoosterValue()
    {
        return 5;
    }

    public void levelBoosterCollected()
    {
        gameCount = 0;
    }
	 

}
