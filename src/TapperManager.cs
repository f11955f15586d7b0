/*
 * Runs a timed tapping round. The first coin click starts a once-per-second countdown. Each click
 * while time remains adds one to currency and spawns a coin thrown up and sideways. timeReduce
 * reschedules itself with Invoke until time reaches zero. At that point the total is added to gems
 * and shown in a popup, and later clicks are ignored.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class TapperManager : MonoBehaviour
{
	private int currency;
	public Text textCurrency;
	public Text totalTextCurrency;
	public Text textCurrencyTimer;
	public Text textTapFast;
	public GameObject currencyObject;
	public GameObject smallCoins;
	public GameObject btnPlay;
	public GameObject imagePopUp;
	private int time = 10;
	void Start()
	{
		imagePopUp.SetActive(false);
		btnPlay.SetActive(false);
		textCurrency.text = string.Empty + currency;
		textCurrencyTimer.text = string.Empty + time;
	}

	public void timeReduce()
	{
		time--;
		textCurrencyTimer.text = string.Empty + time;
		DOTween.Play("TapperWatchShake");
		SoundManager.Instance.PlaySound(SoundManager.Instance.soundTick);
		if (time > 0)
		{
			Invoke("timeReduce", 1f);
		}
		else
		{
			showTotalCoins();
		}
	}

	public void btnPlayActive()
	{
		btnPlay.SetActive(true);
	}

	void showTotalCoins()
	{
		UserDefaultsHandler.addGems(currency);
		imagePopUp.SetActive(true);
		totalTextCurrency.text = string.Empty + currency;
		easyOpen(imagePopUp);
	}

	private void easyOpen(GameObject popUp)
	{
		EMOpenCloseMotion motion = popUp.GetComponent<EMOpenCloseMotion>();
		if (motion != null)
		{
			motion.Open(false);
		}
	}

	public void clickCoin()
	{
		if (time > 0)
		{
			// Only the first counted click starts the countdown, because currency is incremented
			// right after this check.
			if (currency <= 0)
			{
				Invoke("timeReduce", 1f);
				textTapFast.enabled = false;
			}
			currency++;
			textCurrency.text = string.Empty + currency;
			generateCurrency();
		}
	}

	void generateCurrency()
	{
		Debug.Log("generateCurrency");
		DOTween.Play("TapperCurrencyShake");
		DOTween.Play("TapperBigCoinTap");
		SoundManager.Instance.PlaySound(SoundManager.Instance.soundTapperCurrency);
		Vector3 position = Input.mousePosition;
		// ScreenToWorldPoint needs a depth; 10 places the coin 10 units in front of the main
		// camera.
		position.z = 10f;
		position = Camera.main.ScreenToWorldPoint(position);
		GameObject coin = Instantiate(currencyObject, position, transform.rotation);
		int iRandomForce = Random.Range(50, 80);
		// Range(0, 2) gives 0 or 1, and 0 becomes -1, so the sideways push goes left or right,
		// e.g. 65 * -1 = -65.
		int randomMultiRotationForce = Random.Range(0, 2);

		if (randomMultiRotationForce == 0)
		{
			randomMultiRotationForce = -1;
		}

		coin.GetComponent<Rigidbody>().AddForce(iRandomForce * randomMultiRotationForce, 300f, 0f);
	}

	public void playBasicScene()
	{
		ScenePlayer.sceneBasicGame();
	}

	void Update()
	{
	}
}
