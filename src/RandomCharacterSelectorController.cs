/*
 * Drives the box-opening screen. Start picks a random character, instantiates it hidden under
 * character, and shows the open-box or unlock button depending on a stored gift flag. openBox or
 * unlockPlane records the chosen index, starts the box scaling and sets isBoxAnim. Update then
 * counts frames to fire the explosion and then the splash.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class RandomCharacterSelectorController : MonoBehaviour {
	public GameObject splash;
	public GameObject box;
	public GameObject character;
	public GameObject particleExplosion;
	public GameObject BtnPlay;
	public GameObject BtnOpenBox;
	public GameObject BtnUnlock;
	public Text textTotalGems;
	void Start () {
		addModel (getSelectedModel ());
		particleExplosion.SetActive (false);
		character.SetActive (false);
		BtnPlay.SetActive (false);
		splash.SetActive (false);
		SetTotalGems ();

		// The gift flag is cleared as soon as it is read, so it is consumed here.
		if (UserDefaultsHandler.isPlaneWheelGifted ()) {
			UserDefaultsHandler.savePlaneWheelGifted (false);
			BtnOpenBox.SetActive (false);
			BtnUnlock.SetActive (true);
		} else {
			BtnUnlock.SetActive (false);
			BtnOpenBox.SetActive (true);
		}
	}
	/// <summary>
	/// Frame counter that Update advances while isBoxAnim is set.
	/// </summary>
	int count = 0;
	bool isSplashScreen = false;
	bool isBoxAnim = false;

	public void addModel(GameObject modelPrefab ){

		GameObject modelTemp = Instantiate (modelPrefab);
		modelTemp.transform.position = character.transform.position;
		modelTemp.transform.parent = character.transform;
		modelTemp.transform.localScale = new Vector3 (65f, 65f, 65f);
	}

	int randomCharIndex = 0;
	public GameObject getSelectedModel(){
		List<int> listFree = new List<int>();
		List<int> listLocked = new List<int> ();
		// Indices start at 2 and count only those isPlaneLockStatusInBool accepts. With
		// CharTotalNumber 10, indices 2 to 5 go to listFree and 6 to 9 go to listLocked.
		for (int i = 2; i < UserDefaultsHandler.CharTotalNumber; i++) {
			if (UserDefaultsHandler.isPlaneLockStatusInBool (UserDefaultsHandler.CharPrefix + i)) {
				if(i<=UserDefaultsHandler.CharTotalNumber/2){
					listFree.Add (i);
				}else{
					listLocked.Add (i);
				}
				
			} 
			
		}
		if (listFree.Count > 0 && listLocked.Count > 0) {
			// Range(0, 100) yields 0 to 99, so values below 95 pick from listFree 95 times in 100.
			int probability = UnityEngine.Random.Range (0, 100);
			Debug.Log ("probability"+probability);
			if (probability < 95) {
				randomCharIndex = listFree [UnityEngine.Random.Range (0, listFree.Count)];
			} else {

				randomCharIndex = listLocked [UnityEngine.Random.Range (0, listLocked.Count)];
			}
		
		} else if(listFree.Count>0) {
			randomCharIndex = listFree [UnityEngine.Random.Range (0, listFree.Count)];

		}
		else if(listLocked.Count>0) {
			randomCharIndex = listLocked [UnityEngine.Random.Range (0, listLocked.Count)];

		} 
		Debug.Log ("randomCharIndex = "+randomCharIndex);
		// If both lists are empty, randomCharIndex keeps its current value. The resource name is
		// one above the index, so index 3 loads Chars/Char4.
		return Resources.Load ("Chars/Char"+(randomCharIndex+1),typeof(GameObject)) as GameObject;
	}
	public void openBox() {
		isBoxAnim = true;
		// The price is deducted by adding its negative. randomCharIndex must already have been set
		// by Start.
		UserDefaultsHandler.addGems(-  UserDefaultsHandler.CharPrice);
		SetTotalGems ();
		UserDefaultsHandler.savePlaneLockStatus (UserDefaultsHandler.CharPrefix + randomCharIndex, 0);
		UserDefaultsHandler.saveCharSelected (randomCharIndex);
		box.GetComponent<AnimationScript> ().isScaling = true;
		UserDefaultsHandler.saveAskForRatingPopUp (true);
		BtnOpenBox.SetActive (false);


	}
	public void play(){
		ScenePlayer.sceneBasicGame ();

	}
	public void SetTotalGems(){
		textTotalGems.text =string.Empty + UserDefaultsHandler.getGems () ;
	}
	public void showCharacter(){
		BtnPlay.SetActive (true);

		character.SetActive (true);

	}
	public void showSplashScreen() {
		isSplashScreen = true;
		box.SetActive (false);
		splash.SetActive (true);
		splash.GetComponent<EMOpenCloseMotion> ().Open(false);

	}

	public void unlockPlane() {
		isBoxAnim = true;
		UserDefaultsHandler.savePlaneLockStatus (UserDefaultsHandler.CharPrefix + randomCharIndex, 0);
		UserDefaultsHandler.saveCharSelected (randomCharIndex);
		box.GetComponent<AnimationScript> ().isScaling = true;
		UserDefaultsHandler.saveAskForRatingPopUp (true);
		BtnOpenBox.SetActive (false);
		BtnUnlock.SetActive (false);

	}
	// Update is called once per frame
	void Update () {
		if (isBoxAnim) {				
			
			// At count 60 the else branch plays the explosion and sound and makes count 61. On the
			// next frame the splash opens, and isSplashScreen stops both from repeating.
			if (count > 60 &&  !isSplashScreen) {

				showSplashScreen ();

			} else {
				if (count > 59 && !isSplashScreen) {
					particleExplosion.SetActive (true);
					SoundManager.Instance.PlaySound(SoundManager.Instance.soundLevelUnlocked, true, 1f);

				}
				count++;
			}
		}
	}
}
