/*
 * Keeps one persistent object that decides, once per call, whether a currency multiplier should be
 * offered.
 */
using UnityEngine;

public class CurrencyMultiController : MonoBehaviour
{
	private static CurrencyMultiController _instance;

	private static int gameCount;

	public int gamesPerCurrencyMulti = 10;

	private void Awake ()
	{
		if (Instance != null) {
			Destroy (gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad (gameObject);
	}

	/// <summary>
	/// Each call counts a game, so call it once per round. For example, with CharPrice 1000, gems
	/// must be 101–299 on the tenth call; a true result resets the count.
	/// </summary>
	public bool CanCurrencyMultiNow ()
	{
		int gems = UserDefaultsHandler.getGems ();
		int minGems = UserDefaultsHandler.CharPrice * 10 / 100;
		int maxGems = UserDefaultsHandler.CharPrice * 30 / 100;

		gameCount++;
		if (gameCount >= gamesPerCurrencyMulti && gems > minGems && gems < maxGems) {
			gameCount = 0;
			return true;
		}
		return false;
	}

	public void currencyMultiCollected ()
	{
		gameCount = 0;
	}

	public int getCurrencyMultiRoundValue ()
	{
		return 2;
	}

	public int getCurrencyMultiValue ()
	{
		return 5;
	}

	public static CurrencyMultiController Instance {
		get { return _instance; }
		private set { _instance = value; }
	}
}
