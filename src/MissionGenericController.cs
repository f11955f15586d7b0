/*
 * Controls a ring of obstacle pieces rotated about local Z. Awake fills the ring to
 * numberObstacles children, each turned to an even angle with its inner mesh at zero scale, and
 * setCategory then hides some children and re-spaces the rest. When a PlayerFront collider enters,
 * checkMovingState starts a rotation mode and every active piece is animated in and coloured. When
 * PlayerCenter leaves, rotation stops, the pieces animate out, a tick plays, and the fast score
 * rises if any piece was showing.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class MissionGenericController : MonoBehaviour {


	public enum MissionCategories{
		SMALL_1,
		SMALL_2,
		SMALL_3,
		SMALL_4,
		SMALL_SKIP_2,
		SMALL_SKIP_1,
		BIG_1,
		BIG_2,
	}

	/// <summary>
	/// Order matters, because subclasses index their three-value tables by (int)difficulty.
	/// </summary>
	public enum MissionDifficulty{
		EASY,
		MEDIUM,
		HIGH,
	}

	public enum MissionDirection{
		AntiClockWise,
		ClockWise
	}
	public MissionCategories category;
	public GameManagerBuildBox.ObstaclesState movingState;
	public MissionDifficulty difficulty;
	public MissionDirection directionMoving;

	private GameManagerBuildBox gameManagerScript;

	/// <summary>
	/// Expected piece count: Awake clones up to it, and the hide and arrange methods index children
	/// 0 to numberObstacles - 1.
	/// </summary>
	public int numberObstacles=5;

	public float obstacleXScale = 130;
	public float obstacleYScale = 130;
	public float obstacleZScale  = 130;


	public virtual void animateObstacleIn(GameObject obstacle) {

		object[] parameters = {"x",obstacleXScale ,"y" ,obstacleYScale,"z",obstacleZScale ,"time",0.6f};
		iTween.ScaleTo(obstacle, iTween.Hash(parameters));
	}

	public virtual void animateObstacleOut(GameObject obstacle ) {

		object[] parameters = {"x",0 ,"y" ,0,"z",0 ,"time",0.6f};
		iTween.ScaleTo(obstacle, iTween.Hash(parameters));
	}

	void arrangeAllObstacles(){


		// Integer division happens before the float conversion, so 5 pieces give 72 degrees and 7
		// give 51.
		float devisor = 360 / numberObstacles;
		float angle =(float) devisor;

		for(int i=0; i < transform.childCount; i++)
		{
			var child = transform.GetChild(i).gameObject;
			child.transform.localPosition = new Vector3 (0, 0, 0);
			child.transform.localRotation= Quaternion.Euler(new Vector3(0,0,i*angle ));
			scaleZeroMesh (child);
		}

		// If there are too few children, the first child is cloned up to numberObstacles, each
		// clone at its index × angle. With one child and 5 obstacles, the clones sit at 72, 144,
		// 216 and 288.
		if(this.transform.childCount < numberObstacles){


			var child = transform.GetChild (0).gameObject;
			for (int i = transform.childCount; i < numberObstacles; i++) {
				GameObject temp = Instantiate (child);
				
				temp.transform.parent =child.transform.parent;

				temp.transform.localPosition = new Vector3 (0, 0, 0);
				temp.transform.localRotation= Quaternion.Euler(new Vector3(0,0,i*angle ));
				scaleZeroMesh (temp);
			}
		}
	}

	/// <summary>
	/// Spaces only the active children evenly, so two visible pieces end up 180 degrees apart; with
	/// no active child, the integer division by zero throws.
	/// </summary>
	public void arrangeInCircular(){

		var activeObstacles = new List<GameObject> ();
		//make list of active obstacles
		for(int i=0; i < transform.childCount; i++)
		{
			var child = transform.GetChild(i).gameObject;
			if (child.activeSelf==true) {
				activeObstacles.Add (child);
			}

		}

	//arrange in circula acc to number of active obstacles
		float divisor = 360 / activeObstacles.Count;
		float angle =(float) divisor;

		for(int i=0; i < activeObstacles.Count; i++)
		{
			var child = activeObstacles[i];

			child.transform.localPosition = new Vector3 (0, 0, 0);
			child.transform.localRotation= Quaternion.Euler(new Vector3(0,0,i*angle  ));

		}
	}

	/// <summary>
	/// Keeps every piece at its fixed slot of 360 / numberObstacles, so hidden pieces leave gaps;
	/// it needs at least numberObstacles children.
	/// </summary>
	public void arrangeInCircularAll(){

		for(int i=0; i < numberObstacles; i++)
		{

			var child = transform.GetChild(i).gameObject;

			child.transform.localPosition = new Vector3 (0, 0, 0);
			child.transform.localRotation= Quaternion.Euler(new Vector3(0,0,i*(360/numberObstacles)));

		}

	}

	void Awake(){
		gameManagerScript = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManagerBuildBox> ();

		// Fills the ring to numberObstacles children, which hideLastObstacles and
		// arrangeInCircularAll index.
		arrangeAllObstacles ();
	}

	/// <summary>
	/// Sets the whole ring's rotation for one of four modes, using the previous obstacle angle and
	/// the angle from getObstacleAngle on the game manager.
	/// </summary>
	public virtual void checkMovingState() {
		float prevAngle = gameManagerScript.previousObstacleAngle;
float randomAngel = gameManagerScript.getObstacleAngle (GameManagerBuildBox.Obstacles.M_FAN);
Debug.Log ("randomAngel is " + randomAngel);
		// Kills tweens still running on this transform so a new mode does not fight an old one.
		transform.DOKill ();

		switch (movingState) {
		case(GameManagerBuildBox.ObstaclesState.Stationary):
			transform.localRotation = Quaternion.Euler (new Vector3 (0,0,randomAngel  ));

			break;
		case(GameManagerBuildBox.ObstaclesState.Move_OneTime):
			transform.localRotation = Quaternion.Euler (new Vector3 (0,0,prevAngle  ));

			transform.DOLocalRotate (new Vector3 (0, 0, prevAngle+(getOneTimeRotationAngel()*getDirectionInt () )), 0.5F).SetDelay(0.1f);
			break;
		case(GameManagerBuildBox.ObstaclesState.Move_Yoyo):
			float rotateTime = getRotationYoyoTime ();
			// Yoyo swings 45 degrees to either side: AntiClockWise with angle 90 starts at 45,
			// goes to 135 and back, for 8 legs in all.
			float mullFactor = 45 * getDirectionInt ();
			float invert = mullFactor * -1F;
			float initAngle = invert + randomAngel;
			transform.localRotation = Quaternion.Euler (new Vector3 (0,0,initAngle ));


			transform.DOLocalRotate (new Vector3 (0, 0, mullFactor+randomAngel), rotateTime).SetLoops (8, LoopType.Yoyo).SetEase (Ease.Linear);
			break;
		case(GameManagerBuildBox.ObstaclesState.Move_Continous):
			transform.localRotation = Quaternion.Euler (new Vector3 (0,0,randomAngel  ));
			float speed = getContinousRotationSpeed ();
			// Continuous mode hands rotation to AnimationScript, with the sign from
			// getDirectionInt, and OnTriggerExit turns it off.
			this.GetComponent<AnimationScript>().rotationAngle.z=speed*getDirectionInt();
			this.GetComponent<AnimationScript> ().isAnimated = true;
			break;
		}
		
	}

	public virtual float getContinousRotationSpeed() {

		return 2;
	}

	public int getDirectionInt(){
		if (directionMoving == MissionDirection.AntiClockWise)
			return 1;
		else
			return -1;
	}

	public virtual float getOneTimeRotationAngel() {
	
		
		return 30;
	}

	public virtual float getRotationYoyoTime() {


		return 1;
	}

	/// <summary>
	/// Number of children to hide: SMALL_n and BIG_n leave n visible, while SMALL_SKIP_2 and
	/// SMALL_SKIP_1 hide 2 and 1; with 5 pieces, SMALL_2 hides 3.
	/// </summary>
	public int hideCount(MissionCategories fanCat){

		switch (fanCat) {

		case(MissionCategories.SMALL_1):
			return numberObstacles-1;
		case(MissionCategories.SMALL_2):
			return numberObstacles-2;
		case(MissionCategories.SMALL_3):
			return numberObstacles-3;
		case(MissionCategories.SMALL_4):
			return numberObstacles-4;
			
		case(MissionCategories.SMALL_SKIP_2):
			return 2;
		case(MissionCategories.SMALL_SKIP_1):
			return 1;
				
			case(MissionCategories.BIG_1):
			return numberObstacles-1;
		case(MissionCategories.BIG_2):
			return numberObstacles-2;


		default:
			return 0;
		}
	}



	/// <summary>
	/// Deactivates children 0 to num - 1 and activates num to numberObstacles - 1, so num 3 of 5
	/// leaves children 3 and 4 showing.
	/// </summary>
	public void hideLastObstacles(int num){
		for (int i = 0; i < num; i++) {
			transform.GetChild (i).gameObject.SetActive (false);
		}

		for (int i = num; i < numberObstacles; i++) {
			transform.GetChild (i).gameObject.SetActive (true);
		}
	}

	public virtual void obstacleColor(GameObject obstacle, Color col ,Color col2) {
		
		obstacle.GetComponent<MeshRenderer> ().materials [0].SetColor("_EmissionColor",col);

	}


	/// <summary>
	/// Because of the else-if, a PlayerCenter collider vibrates even during game over.
	/// </summary>
	private void OnTriggerEnter(Collider other) {
		if (gameManagerScript.gameState != GameManagerBuildBox.GameState.GAME_OVER
			&& other.gameObject.tag == "PlayerFront") {
			Color col = gameManagerScript.getObstacleColor ();
			Color col2 = gameManagerScript.getObstacleColor2 ();

			
			this.checkMovingState ();

			for(int i=0; i < transform.childCount; i++)
			{
			var child = transform.GetChild(i).gameObject;

			if (child.activeSelf==true) {
						var actualObject = child.transform.GetChild (0).gameObject;

					animateObstacleIn (actualObject);

					obstacleColor (actualObject, col,col2);
				}
			}

		}else if (other.gameObject.CompareTag("PlayerCenter"))
		{
			VibrationUtils.Vibrate(true);
		}
	}

	private void OnTriggerExit(Collider other) {
		if (gameManagerScript.gameState != GameManagerBuildBox.GameState.GAME_OVER
			&& other.gameObject.tag == "PlayerCenter") {
			SoundManager.Instance.PlaySound(SoundManager.Instance.soundTick, true, 1);

			// Stops the continuous-mode rotation started in checkMovingState.
			this.GetComponent<AnimationScript>().isAnimated=false;

			bool didActuallyHitObstacle = false;

			for (int i = 0; i < transform.childCount; i++) {
				var child = transform.GetChild (i).gameObject;
				if (child.activeSelf == true) {
					var actualObject = child.transform.GetChild (0).gameObject;

					// The scale is read before animateObstacleOut starts, so any piece that had
					// grown counts as a hit; the score rises once per exit, however many pieces
					// qualify.
					if (actualObject.transform.localScale.x > 0)
					{
						didActuallyHitObstacle = true;
					}

					animateObstacleOut (actualObject);

				}
			}

			if (didActuallyHitObstacle)
			{
				gameManagerScript.incrementFastScore ();
			}
		}
	}

	/// <summary>
	/// Zeroes the inner piece's scale so it stays hidden until animateObstacleIn grows it.
	/// </summary>
	public virtual void scaleZeroMesh(GameObject obj) {
		obj.transform.GetChild(0).gameObject.transform.localScale=new Vector3(0,0,0);
	}

	/// <summary>
	/// Uses only cat: it hides per hideCount, then the skip categories keep fixed slots while the
	/// others re-space the visible pieces.
	/// </summary>
	public virtual void setCategory(MissionCategories cat ,MissionDifficulty difficulty,GameManagerBuildBox.ObstaclesState movingState, MissionDirection directionMoving1) {

		MissionCategories fanCat = cat;

		hideLastObstacles (hideCount(fanCat));

		if (fanCat == MissionCategories.SMALL_SKIP_2 || fanCat == MissionCategories.SMALL_SKIP_1) {
			arrangeInCircularAll ();
		} else {
			arrangeInCircular ();
		}

	}

	// Use this for initialization
	void Start () {
		gameManagerScript = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManagerBuildBox> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
