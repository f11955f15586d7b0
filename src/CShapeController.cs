/*
 * Drives a C-shaped obstacle as the player passes through it, using a GameManagerBuildBox found by
 * tag for game state, colour and angles. When the player's front enters, it recolours the mesh and
 * orients the shape by snapping or tweening, depending on obstacleIndex. It then enables the Enemy
 * component, scales the shape in and reveals the mesh shortly after. When the player's centre
 * leaves, it hides the coin, plays a tick, adds to the fast score and scales the shape back out.
 */
using UnityEngine;
using DG.Tweening;

public class CShapeController : MonoBehaviour
{
	private GameManagerBuildBox gameManagerScript;

	private GameScorer gameScorerScript;

	private ObstaclePoolManager poolManagerScript;

	public GameObject cShape;

	public GameObject cShapeMesh;

	public GameObject coin;

	public float coinScale = 1f;

	public float cShapeScale = 1f;

	public float cShapeScaleOut = 1f;

	public GameManagerBuildBox.Obstacles obstacleIndex = GameManagerBuildBox.Obstacles.CShape;

	private void Awake ()
	{
		setGameManager ();
	}

	private void OnTriggerEnter (Collider other)
	{
		if (gameManagerScript.gameState == GameManagerBuildBox.GameState.GAME_OVER)
			return;
		if (other.gameObject.tag == "PlayerFront") {
			Color obstacleColor = gameManagerScript.getObstacleColor ();
			MeshRenderer meshRenderer = cShapeMesh.GetComponent<MeshRenderer> ();
			meshRenderer.materials [0].SetColor ("_EmissionColor", obstacleColor);
			// The previous angle is read before getObstacleAngle is called, so the single-rotation
			// case starts from where the last obstacle ended.
			float previousObstacleAngle = gameManagerScript.previousObstacleAngle;
			float obstacleAngle = gameManagerScript.getObstacleAngle (obstacleIndex);
			// Stops any running tween on this transform without completing it, so a leftover
			// rotation cannot fight the one set below.
			transform.DOKill (false);
			if (obstacleIndex == GameManagerBuildBox.Obstacles.CShape_SingleRotation) {
				transform.localRotation = Quaternion.Euler (0f, 0f, previousObstacleAngle);
				Vector3 targetAngle = new Vector3 (0f, 0f, obstacleAngle);
				// Snaps to the previous angle, then turns to the new one over 0.5 s after a 0.1 s
				// delay.
				transform.DORotate (targetAngle, 0.5f, RotateMode.Fast).SetDelay (0.1f);
			} else if (obstacleIndex == GameManagerBuildBox.Obstacles.CShape_YoyoRotation) {
				transform.localRotation = Quaternion.Euler (0f, 0f, obstacleAngle);
				Vector3 oppositeAngle = new Vector3 (0f, 0f, obstacleAngle * -1f);
				// With an angle of 40, this starts at 40, turns to -40, back to 40, and ends at
				// -40 after three 2 s yoyo legs.
				transform.DORotate (oppositeAngle, 2f, RotateMode.Fast).SetDelay (0.1f).SetEase (Ease.InOutSine).SetLoops (3, LoopType.Yoyo);
			} else {
				transform.localRotation = Quaternion.Euler (0f, 0f, obstacleAngle);
			}
			cShape.GetComponent<Enemy> ().enabled = true;
			object[] args = new object[] {
				"x",
				cShapeScale,
				"y",
				cShapeScale,
				"z",
				cShapeScale,
				"time",
				0.1f
			};
			iTween.ScaleTo (cShape, iTween.Hash (args));
			// Invoke finds the method by its name, so renaming ActiveCShapeMesh breaks the reveal;
			// the 0.2 s delay lets the 0.1 s scale-in finish first.
			Invoke ("ActiveCShapeMesh", 0.2f);
		} else if (other.gameObject.CompareTag ("PlayerCenter")) {
			VibrationUtils.Vibrate (true);
		}
	}

	private void OnTriggerExit (Collider other)
	{
		if (gameManagerScript.gameState != GameManagerBuildBox.GameState.GAME_OVER && other.gameObject.tag == "PlayerCenter") {
			coin.SetActive (false);
			SoundManager.Instance.PlaySound (SoundManager.Instance.soundTick, true, 1f);
			// Leaving through the centre is what scores this obstacle; entering only triggers a
			// vibration.
			gameManagerScript.incrementFastScore ();
			cShape.GetComponent<Enemy> ().enabled = false;
			object[] args = new object[] {
				"x",
				cShapeScaleOut,
				"y",
				cShapeScaleOut,
				"z",
				cShapeScaleOut,
				"time",
				1f
			};
			iTween.ScaleTo (cShape, iTween.Hash (args));
		}
	}

	/// <summary>
	/// Finds the manager and scorer by tag on the first call only; the Start call does nothing if
	/// Awake already found them.
	/// </summary>
	private void setGameManager ()
	{
		if (gameManagerScript == null) {
			gameManagerScript = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManagerBuildBox> ();
			gameScorerScript = GameObject.FindGameObjectWithTag ("GameScorer").GetComponent<GameScorer> ();
		}
	}

	/// <summary>
	/// Returns the shape to its resting state, with the mesh hidden and the shape at the scale-out
	/// size.
	/// </summary>
	public void setShapeOut ()
	{
		cShapeMesh.SetActive (false);
		cShape.transform.localScale = new Vector3 (cShapeScaleOut, cShapeScaleOut, cShapeScaleOut);
	}

	/// <summary>
	/// Sets the resting state: coin hidden, Enemy disabled and the shape at the scale-out size
	/// until the player's front enters.
	/// </summary>
	private void Start ()
	{
		coin.SetActive (false);
		cShape.GetComponent<Enemy> ().enabled = false;
		cShape.transform.localScale = new Vector3 (cShapeScaleOut, cShapeScaleOut, cShapeScaleOut);
		setGameManager ();
	}

	private void startMove ()
	{
		GetComponent<AnimationScript> ().isAnimated = true;
	}

	private void stopMove ()
	{
		GetComponent<AnimationScript> ().isAnimated = false;
	}

	private void Update ()
	{
	}

	private void ActiveCShapeMesh ()
	{
		cShapeMesh.SetActive (true);
	}
}
