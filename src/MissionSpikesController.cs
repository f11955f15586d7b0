/*
 * Drives a ring of spike children around an obstacle. Awake collects the direct children, then a
 * setup call hides them all and activates a pattern chosen from the obstacle kind, leaving each
 * spike at zero scale. When the player's front collider enters, the active spikes are recolored
 * and grown with iTween, and the holder starts moving according to the stored moving state. When
 * the player's center leaves, the spikes shrink back and a fast score may be awarded. Pattern
 * indexes refer to the child order collected in Awake, and the random patterns need at least ten
 * children.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class MissionSpikesController : MonoBehaviour
{
	public enum SpikeType{
		Alternate,
		RandomGap,
		Front,
		Sequential,
		Single,
		Coin
	}
	public SpikeType spikeType;

	private GameManagerBuildBox gameManagerScript;
	private GameScorer gameScorerScript;
	private ObstaclePoolManager poolManagerScript;

	public int min_Alternate = 2;
	public int max_Alternate = 3;

	public int min_RandomGap  = 2;
	public int max_RandomGap = 4;

	public int min_Front = 1;
	public int max_Front = 3;

	public float coinScale = 0.3f;

	/// <summary>
	/// Target scale the active spikes grow to when the player's front enters; they shrink back to
	/// zero on exit.
	/// </summary>
	public float spikeScaleX = 1.0f;
	public float spikeScaleY = 1.0f;
	public float spikeScaleZ = 1.0f;

	/// <summary>
	/// Set by setSpikesWithMovingState and read by checkMovingState, getRotationAngel and
	/// getRotationYoyoTime, so a setup call must run before the player reaches the obstacle.
	/// </summary>
	private GameManagerBuildBox.Obstacles obstacleIndex;
	private GameManagerBuildBox.ObstaclesState movingState;

	private List<GameObject>spikes = new List<GameObject> ();
	private List<GameObject>coins = new List<GameObject> ();


	private void Awake()
	{
		// Collecting children in Awake means the list is filled before Start and before any setup
		// call that follows.
		pickAllSpikes ();
		pickAllCoins ();
	}
	void OnTriggerEnter(Collider other)
	{

		// The game manager may still be unset if the trigger fires before Start, so it is looked
		// up on demand here.
		if (gameManagerScript == null) {
			gameManagerScript = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManagerBuildBox>();
		}
		// Only the front collider grows spikes, and never after game over. The center collider
		// only vibrates, and that branch runs even during game over.
		if (gameManagerScript.gameState != GameManagerBuildBox.GameState.GAME_OVER && other.gameObject.tag == "PlayerFront") {
			Color color = gameManagerScript.getObstacleColor ();
			Color color2 = gameManagerScript.getObstacleColor2 ();
			for (int ii = 0; ii < spikes.Count; ii++) {
				GameObject sp = spikes [ii];
				if (sp.activeSelf) {
					// The emission color goes on the first child of each active spike. Inactive
					// spikes are neither recolored nor grown.
					MeshRenderer fillPart = sp.transform.GetChild (0).GetComponent<MeshRenderer> ();
					fillPart.materials [0].SetColor ("_EmissionColor", color);
					iTween.ScaleTo (sp, iTween.Hash ("x", spikeScaleX, "y", spikeScaleY, "z", spikeScaleZ, "time", 0.6f));
				}
			}
			// Motion starts here, as the spikes begin to grow, using the state stored by the last
			// setup call.
			checkMovingState ();
		}else
		if (other.gameObject.CompareTag ("PlayerCenter")) {
			VibrationUtils.Vibrate (true);
		}
	}
	void OnTriggerExit(Collider other)
	{
		// Unlike OnTriggerEnter there is no lookup here, so gameManagerScript must already be set
		// by Start or by an earlier enter.
		if (gameManagerScript.gameState != GameManagerBuildBox.GameState.GAME_OVER) {
			if (other.gameObject.tag == "PlayerCenter") {
				// Stops the continuous spin that checkMovingState may have started.
				this.GetComponent<AnimationScript> ().isAnimated = false;
				SoundManager.Instance.PlaySound (SoundManager.Instance.soundTick, true, 1.0f);
				bool fastScore = false;

				for (int ii = 0; ii < spikes.Count; ii++) {
					GameObject sp = spikes [ii];
					if (sp.activeSelf) {
						// A positive X scale means the spike had begun growing. One such active
						// spike is enough for a single fast score, however many qualify.
						if (sp.transform.localScale.x > 0)
							fastScore = true;
						iTween.ScaleTo (sp, iTween.Hash ("x", 0, "y", 0, "z", 0, "time", 0.6f));
					}
				}
				if (fastScore)
					gameManagerScript.incrementFastScore ();
			}
		}
	}
		
	void pickAllSpikes()
	{
		spikes = new List<GameObject> ();
		// Child order here fixes which spike each pattern index refers to.
		foreach (Transform child in transform) {
			spikes.Add (child.gameObject);
		}
	}



	void pickAllCoins()
	{
	}

	void checkMovingState()
	{
		// The one-time move starts from the previous obstacle's angle, while the other states work
		// from this obstacle's own angle.
		float previousObstacleAngel = gameManagerScript.previousObstacleAngle;
		float currentObstacleAngle = gameManagerScript.getObstacleAngle (obstacleIndex);




		// Kills any tween still running on the parent, such as an earlier yoyo, before the new
		// motion is set up.
		transform.parent.transform.DOKill ();
		float rotationSpeed = 0;
		// The sequential kind never moves, whatever state was stored.
		if (obstacleIndex == GameManagerBuildBox.Obstacles.M_Spike_Sequential) {
			movingState = GameManagerBuildBox.ObstaclesState.Stationary;
		}

		if (movingState != GameManagerBuildBox.ObstaclesState.Stationary) {
			// For Stationary the speed stays 0. Otherwise the obstacle-and-state table gives the
			// magnitude, which is multiplied by the game manager's random direction.
			rotationSpeed = getRotationAngel () * gameManagerScript.randomDirection ();
		}

		switch (movingState) {

		case GameManagerBuildBox.ObstaclesState.Stationary:
			this.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, currentObstacleAngle);
			break;
		
		case GameManagerBuildBox.ObstaclesState.Move_OneTime:
			this.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, previousObstacleAngel);
			// The holder snaps to the previous angle, then after 0.2 s turns in 0.5 s to
			// rotationSpeed as an absolute Z angle, not as an offset.
			this.transform.DOLocalRotate(new Vector3(0,0,rotationSpeed),0.5f).SetDelay(0.2f);
			break;
		
		case GameManagerBuildBox.ObstaclesState.Move_Yoyo:
			float yoyoTime = getRotationYoyoTime ();
			// Example: with a current angle of 90 and yangle of 40, the parent starts at 50 and
			// swings linearly to 130 and back. Eight yoyo loops make four round trips over 8 ×
			// yoyoTime seconds, ending at 50.
			float yangle = rotationSpeed * gameManagerScript.randomDirection ();
			float actualRot = yangle * -1 + currentObstacleAngle;
			transform.parent.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, actualRot);
			transform.parent.transform.DOLocalRotate (new Vector3 (0, 0, yangle+currentObstacleAngle), yoyoTime).SetLoops (8,LoopType.Yoyo).SetEase(Ease.Linear);
			break;
		
		case GameManagerBuildBox.ObstaclesState.Move_Continous:
			// Continuous spin is handed to AnimationScript on this object, with rotationSpeed as
			// its Z rate; OnTriggerExit turns it off.
			GetComponent<AnimationScript> ().rotationAngle.z = rotationSpeed;
			GetComponent<AnimationScript> ().isAnimated = true;
			break;
		}
	}






	private GameManagerBuildBox getGameManager()
	{
		// Both references are filled together, and only when the manager is missing, so a missing
		// scorer alone is not looked up again.
		if (gameManagerScript == null) {
			gameManagerScript = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManagerBuildBox>();
			gameScorerScript = GameObject.FindGameObjectWithTag ("GameScorer").GetComponent<GameScorer>();
		}
		return gameManagerScript;
	}

	private void hideAllCoins()
	{
		// Walks the coin list but also reads spikes at the same index, so there must be at least
		// as many spikes as coins.
		for (int ii = 0; ii < coins.Count; ii++) {
			GameObject spike = spikes [ii];
			GameObject coin = coins [ii];
			coin.SetActive (false);
			coin.transform.GetChild (0).transform.localScale = new Vector3 (0, 0, 0);
		}
	}
	public void hideAllSpkies()
	{
		for (int ii = 0; ii < spikes.Count; ii++) {
			GameObject sp = spikes [ii];
			sp.SetActive (false);
			// Zero scale pairs with OnTriggerEnter, which grows spikes up from zero.
			sp.transform.localScale = new Vector3 (0, 0, 0);
		}
	}

	public void showAllSpkies()
	{
		for (int ii = 0; ii < spikes.Count; ii++) {
			GameObject sp = spikes [ii];
			sp.SetActive (true);
			// Spikes are active but at zero scale, so they appear only once OnTriggerEnter grows
			// them.
			sp.transform.localScale = new Vector3 (0, 0, 0);
		}
	}

	public void setSpikes(GameManagerBuildBox.Obstacles index)
	{
		getGameManager ();
		// Takes the moving state from the game manager, whereas setSpikesWithMovingState lets the
		// caller choose it.
		movingState = gameManagerScript.getObstacleMovingState ();
		setSpikesWithMovingState (index, movingState);

	}


	public void setSpikesWithMovingState(GameManagerBuildBox.Obstacles index,GameManagerBuildBox.ObstaclesState moveState)
	{

		obstacleIndex = index;
		movingState = moveState;



		spikeType = getSpikeType (index);

		// Hiding first matters because activeSpikePlaces only switches spikes on, so a previous
		// pattern's spikes would otherwise stay active.
		hideAllSpkies ();
		switch (spikeType) {
		case SpikeType.Alternate:
			showAlternate (index);
			break;
		case SpikeType.RandomGap:
			showRandomGaps (index);
			break;
		case SpikeType.Front:
			showFront (index);
			break;
		case SpikeType.Sequential:
			// Integer Random.Range excludes the upper bound, so this is 4, 5 or 6. hideLastCubes
			// activates a random gap pattern regardless of the count.
			int lastCubes = Random.Range (4, 7);
			hideLastCubes (lastCubes);
			break;
		case SpikeType.Single:
			// Fixed spikes 0, 3 and 7, so at least eight children are needed.
			List<int> placesList = new List<int> ();
			placesList.Add (0);
			placesList.Add (3);
			placesList.Add (7);
			activeSpikePlaces (placesList);
			break;
		// The coin kind activates no spikes, leaving all of them hidden.
		case SpikeType.Coin:
			
			break;
		}
		setCoins ();
	
	}


	private SpikeType getSpikeType(GameManagerBuildBox.Obstacles obstacleIndex)
	{
		// Classification depends on the declaration order of the Obstacles enum. Each kind is a
		// contiguous range, and later ranges start just after the previous range's last member, so
		// inserting or reordering members moves obstacles between kinds. Values outside every
		// range become Coin.
		if (obstacleIndex >= GameManagerBuildBox.Obstacles.M_Spike_Alternate_2 &&
			obstacleIndex <= GameManagerBuildBox.Obstacles.M_Spike_Alternate_7) {
			return SpikeType.Alternate;
		} else if (obstacleIndex > GameManagerBuildBox.Obstacles.M_Spike_Alternate_7 &&
			obstacleIndex <= GameManagerBuildBox.Obstacles.M_Spike_RandomGap_11) {
			return SpikeType.RandomGap;
		} else if (obstacleIndex >= GameManagerBuildBox.Obstacles.M_Spike_Front_1 &&
			obstacleIndex <= GameManagerBuildBox.Obstacles.M_Spike_Front_5) {
			return SpikeType.Front;
		} else if (obstacleIndex > GameManagerBuildBox.Obstacles.M_Spike_Front_5 &&
			obstacleIndex <= GameManagerBuildBox.Obstacles.M_Spike_Sequential) {
			return SpikeType.Sequential;
		} else if (obstacleIndex > GameManagerBuildBox.Obstacles.M_Spike_Sequential &&
			obstacleIndex <= GameManagerBuildBox.Obstacles.Spike_Single_Pyramid) {
			return SpikeType.Single;
		} else {
			return SpikeType.Coin;
		}
	}

	private int getSpikeAlternateNumber(GameManagerBuildBox.Obstacles obstacleIndex)
	{
		// Alternate_2 gives 1, Alternate_7 gives 3, and any other value gives 2.
		if (obstacleIndex == GameManagerBuildBox.Obstacles.M_Spike_Alternate_2)
			return 1;
		else if (obstacleIndex == GameManagerBuildBox.Obstacles.M_Spike_Alternate_7)
			return 3;
		
		else 
			return 2;
	}

	private int getSpikeFrontsNumber(GameManagerBuildBox.Obstacles obstacleIndex)
	{
		// Front_1 to Front_3 map to 1 to 3, while Front_4, Front_5 and anything else fall through
		// to 2.
		switch (obstacleIndex) {
		case GameManagerBuildBox.Obstacles.M_Spike_Front_1:
			return 1;
		case GameManagerBuildBox.Obstacles.M_Spike_Front_2:
			return 2;
		case GameManagerBuildBox.Obstacles.M_Spike_Front_3:
			return 3;
		}
		return 2;
	}

	private int getSpikeRandomGapNumber(GameManagerBuildBox.Obstacles obstacleIndex)
	{
		if (obstacleIndex == GameManagerBuildBox.Obstacles.M_Spike_RandomGap_11)
			return 11;
		else
			return 6;
	}

	public void showAlternate(GameManagerBuildBox.Obstacles index)
	{
		// The obstacle index does not shape the pattern: alternate obstacles draw from the same
		// random table as random gaps.
		List<int> places = getRandomGapArray ();
		activeSpikePlaces (places);
	}

	public void showFront(GameManagerBuildBox.Obstacles index)
	{
		List<int> placesList = new List<int> ();
		int number = getSpikeFrontsNumber (index);
		int start = 0;
		// Each step adds a spike and the one opposite it across the ring. With ten spikes and a
		// count of 3 this gives 0/5, 1/6 and 2/7. The wrap branch applies only once position1
		// passes half the count.
		for (int ii = 0; ii < number; ii++) {
			int position1 = start + ii;
			int position2 = position1 + (spikes.Count / 2);
			if (position1 > spikes.Count / 2) {
				position2 = position1 - (spikes.Count / 2);
			}
			placesList.Add (position1);
			placesList.Add (position2);
		}
		activeSpikePlaces (placesList);
	}

	public void showRandomGaps(GameManagerBuildBox.Obstacles index)
	{
		List<int> placesList = new List<int> ();
		List<int> places = new List<int> ();
		if (gameManagerScript == null) {
			gameManagerScript = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManagerBuildBox>();
		}

		places = getRandomGapArray ();
		activeSpikePlaces (places);
	}


	public void hideLastCubes(int number)
	{
		List<int> places = new List<int> ();
		places = getRandomGapArray ();
		activeSpikePlaces (places);
	}

	private List<int> getRandomGapArray()
	{
		List <int> gaps = new List<int>();
		// Each entry is a comma-separated list of spike indexes from 0 to 9. For example, "0,5"
		// activates spikes 0 and 5.
		string [] arrays = {"4,9","3,8","2,7","1,6","0,5","3,4,8,9","2,3,7,8","1,2,6,7","0,1,5,6",
			"0,4,5,9","3,4,7,9","0,2,4,6,8","1,3,5,7,9","1,4,5,7,9","2,3,4,7,8,9","0,3,4,5,8,9",
			"0,1,4,5,6,9","0,1,2,5,6,7","1,2,3,6,7,8","2,4,7,9","1,3,6,8","0,2,5,7","2,4,5,6,8,9",
			"0,2,3,4,6,7","1,2,4,5,6,8"};
		if (gameManagerScript == null) {
			gameManagerScript = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManagerBuildBox>();
		}
		// Integer Random.Range excludes arrays.Length, so every entry can be drawn with equal
		// chance.
		int rand = Random.Range (0, arrays.Length);
		return stringToInt (arrays[rand]);
	}
	void setFlowerPlaces()
	{
		// Assigns spike 0's world position as the local position of spikes 1 to 5, which requires
		// at least six spikes.
		GameObject sp = spikes [0];
		for (int ii = 1; ii < 6; ii++) {
			GameObject spike = spikes [ii];
			spike.transform.localPosition = sp.transform.position;
		}
	}


	private List<int> stringToInt(string stringsval)
	{
		List <int> val = new List<int>();
		char[] chrs = {','};
		// Example: "1,3,6,8" becomes 1, 3, 6, 8. An empty or non-numeric piece makes int.Parse
		// throw.
		string[] array = stringsval.Split(chrs);
		for (int ii = 0; ii < array.Length; ii++) {
			string val1 = array [ii];
			int num = int.Parse (val1);
			val.Add (num);
		}
		return val;
	}
	public void activeSpikePlaces(List<int> places)
	{
		// Turns listed spikes on and leaves all others as they are. Repeated indexes do nothing
		// extra, and an index at or past spikes.Count throws.
		for (int ii = 0; ii < places.Count; ii++) {
			GameObject spike = spikes [places [ii]];
			spike.SetActive (true);
		}
	}


	public void InactiveSpikePlaces(List<int> places)
	{
		for (int ii = 0; ii < places.Count; ii++) {
			GameObject spike = spikes [places [ii]];
			spike.SetActive (false);
		}
	}

		


	public float getRotationAngel()
	{
		// Integer Random.Range excludes the maximum, so 60 to 80 yields 60 to 79. Stationary, and
		// any obstacle without a case, returns 0.
		switch (obstacleIndex) {
		case GameManagerBuildBox.Obstacles.M_Spike_Alternate_2:
			switch (movingState) {
			case GameManagerBuildBox.ObstaclesState.Move_Continous:
				return 20;
			case GameManagerBuildBox.ObstaclesState.Move_OneTime:
				return Random.Range(60,80);
			case GameManagerBuildBox.ObstaclesState.Move_Yoyo:
				return Random.Range(30,60);
			}
			break;
		case GameManagerBuildBox.Obstacles.M_Spike_Alternate_7:
			switch (movingState) {
			case GameManagerBuildBox.ObstaclesState.Move_Continous:
				return 10;
			case GameManagerBuildBox.ObstaclesState.Move_OneTime:
				return Random.Range(60,100);
			case GameManagerBuildBox.ObstaclesState.Move_Yoyo:
				return Random.Range(30,60);
			}
			break;
		case GameManagerBuildBox.Obstacles.M_Spike_Front_1:
			switch (movingState) {
			case GameManagerBuildBox.ObstaclesState.Move_Continous:
				return 50;
			case GameManagerBuildBox.ObstaclesState.Move_OneTime:
				return Random.Range(100,150);
			case GameManagerBuildBox.ObstaclesState.Move_Yoyo:
				return Random.Range(30,60);
			}
			break;
		case GameManagerBuildBox.Obstacles.M_Spike_Front_2:
			switch (movingState) {
			case GameManagerBuildBox.ObstaclesState.Move_Continous:
				return 40;
			case GameManagerBuildBox.ObstaclesState.Move_OneTime:
				return Random.Range(100,150);
			case GameManagerBuildBox.ObstaclesState.Move_Yoyo:
				return Random.Range(30,60);
			}
			break;
		case GameManagerBuildBox.Obstacles.M_Spike_Front_3:
			switch (movingState) {
			case GameManagerBuildBox.ObstaclesState.Move_Continous:
				return 30;
			case GameManagerBuildBox.ObstaclesState.Move_OneTime:
				return Random.Range(100,150);
			case GameManagerBuildBox.ObstaclesState.Move_Yoyo:
				return Random.Range(30,60);
			}
			break;
		case GameManagerBuildBox.Obstacles.M_Spike_Front_4:
			switch (movingState) {
			case GameManagerBuildBox.ObstaclesState.Move_Continous:
				return 20;
			case GameManagerBuildBox.ObstaclesState.Move_OneTime:
				return Random.Range(100,150);
			case GameManagerBuildBox.ObstaclesState.Move_Yoyo:
				return Random.Range(30,60);
			}
			break;
		case GameManagerBuildBox.Obstacles.M_Spike_Front_5:
			switch (movingState) {
			case GameManagerBuildBox.ObstaclesState.Move_Continous:
				return 10;
			case GameManagerBuildBox.ObstaclesState.Move_OneTime:
				return Random.Range(100,150);
			case GameManagerBuildBox.ObstaclesState.Move_Yoyo:
				return Random.Range(30,60);
			}
			break;
		
		case GameManagerBuildBox.Obstacles.Cube_Single_Moving:
			switch (movingState) {
			case GameManagerBuildBox.ObstaclesState.Move_Continous:
				return Random.Range(30,40);
			case GameManagerBuildBox.ObstaclesState.Move_OneTime:
				return Random.Range(100,150);
			case GameManagerBuildBox.ObstaclesState.Move_Yoyo:
				return Random.Range(60,150);
			}
			break;
		}
		return 0;
	}

	public float getRotationYoyoTime(){
		// Seconds per yoyo leg used by checkMovingState; obstacles without a case get 0.
		switch (obstacleIndex) {

		case GameManagerBuildBox.Obstacles.M_Spike_Alternate_2:
			return 2.3f;
		case GameManagerBuildBox.Obstacles.M_Spike_Alternate_7:
			return 1f;
		case GameManagerBuildBox.Obstacles.M_Spike_Front_1:
			return 1f;
		case GameManagerBuildBox.Obstacles.M_Spike_Front_2:
			return 1f;
		case GameManagerBuildBox.Obstacles.M_Spike_Front_3:
			return 1.5f;
		case GameManagerBuildBox.Obstacles.M_Spike_Front_4:
			return 1.5f;
		case GameManagerBuildBox.Obstacles.M_Spike_Front_5:
			return 3f;
		case GameManagerBuildBox.Obstacles.Cube_Single_Moving:
			return 1f;
		}
		return 0;
	}



	void setPoolManager()
	{
		
		// Cached after the first lookup. setCoinAtSpike needs it, so Start must have run first.
		if (poolManagerScript == null)
			poolManagerScript = GameObject.FindGameObjectWithTag ("PoolManager").
				GetComponent<ObstaclePoolManager>();
	}

	void setCoins()
	{
	}

	void setCoinAtSpike(GameObject spike)
	{
		
		GameObject coin =poolManagerScript.getObstacle(0);
		coin.transform.position = spike.transform.position;
		// Setting the parent keeps the world position just assigned, but the local position and
		// rotation copied next make the coin match the spike under the same parent.
		coin.transform.parent = spike.transform.parent;
		coin.transform.localPosition = spike.transform.localPosition;
		coin.transform.localRotation = spike.transform.localRotation;
	}

	void Start ()
	{
		// Start looks up the manager, scorer and pool every time; the spikes were already gathered
		// in Awake.
		gameManagerScript = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManagerBuildBox>();
		gameScorerScript = GameObject.FindGameObjectWithTag ("GameScorer").GetComponent<GameScorer>();
		setPoolManager ();
	}
	void Update ()
	{
		
	}
}
