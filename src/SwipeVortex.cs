/*
 * Rotates the player object about its local Z axis while swipes arrive from EasyTouch, but only
 * between startGame and stopGame. Enabling the component subscribes its handlers to the three
 * static swipe events, and disabling or destroying it removes them; only the ongoing-swipe handler
 * does any work. Start caches the player's first child, which startGame then uses, so startGame
 * must run after Start.
 */
using HedgehogTeam.EasyTouch;
using UnityEngine;

public class SwipeVortex : MonoBehaviour
{
    public float rotationSpeed = 0.1f;
    public int maxSoundStep = 15;
    public GameObject player;

    private GameObject playerChar;
    private int soundStep;
    /// <summary>
    /// Starts true, so swipes are ignored until startGame clears it.
    /// </summary>
    private bool isGameOver = true;
    private Gesture oldGesture;
    private float oldDeltax = 0f;
    public Transform trails;

    public void changeAngel(Gesture gesture)
    {
        Vector2 deltaPosition = gesture.deltaPosition;
        // The turn is proportional to horizontal drag: with rotationSpeed 0.1, a delta x of 30
        // turns the player 3 degrees about Z.
        player.transform.Rotate(0f, 0f, rotationSpeed * deltaPosition.x);

        // Zero deltas are skipped, so oldDeltax keeps the last non-zero horizontal movement.
        if (deltaPosition.x != 0f)
        {
            oldDeltax = deltaPosition.x;
        }
    }

    private bool isGestureLeft(Gesture gesture)
    {
        if (gesture.swipe != EasyTouch.SwipeDirection.Left && gesture.swipe != EasyTouch.SwipeDirection.UpLeft)
        {
            return false;
        }
        return true;
    }

    private bool isGestureRight(Gesture gesture)
    {
        if (gesture.swipe != EasyTouch.SwipeDirection.Right && gesture.swipe != EasyTouch.SwipeDirection.DownRight)
        {
            return false;
        }
        return true;
    }

    private bool isLeftSide(float x)
    {
        return x < 0f;
    }

    private bool isRightSide(float x)
    {
        return x > 0f;
    }

    private void On_Swipe(Gesture gesture)
    {
        if (!this.isGameOver)
        {
            this.changeAngel(gesture);
        }
    }

    private void On_SwipeEnd(Gesture gesture)
    {
    }

    private void On_SwipeStart(Gesture gesture)
    {
    }

    private void OnDestroy()
    {
        UnsubscribeEvent();
    }

    private void OnDisable()
    {
        UnsubscribeEvent();
    }

    private void OnEnable()
    {
        SubscribeEvent();
    }

    public void printData(Gesture gesture)
    {
        Vector2 deltaPosition = gesture.deltaPosition;
        Debug.Log("Last swipe : " + gesture.swipe.ToString() + " new delta = " + deltaPosition.x);
    }

    private void Start()
    {
        // Needs the player to have at least one child, and startGame expects that child to carry
        // AnimationScript.
        playerChar = player.transform.GetChild(0).gameObject;
    }

    public void startGame()
    {
        isGameOver = false;
        playerChar.GetComponent<AnimationScript>().isAnimated = true;
        // The integer Random.Range excludes its upper bound, so any index from 0 to childCount - 1
        // can be picked; trails needs at least one child.
        int iRandomTrail = Random.Range(0, trails.childCount);
        trails.GetChild(iRandomTrail).gameObject.SetActive(true);
        trails.GetChild(iRandomTrail).GetComponent<ParticleSystem>().Play();
    }

    public void stopGame()
    {
        isGameOver = true;
    }

    public void SubscribeEvent()
    {
        EasyTouch.On_SwipeStart += new EasyTouch.SwipeStartHandler(On_SwipeStart);
        EasyTouch.On_Swipe += new EasyTouch.SwipeHandler(On_Swipe);
        EasyTouch.On_SwipeEnd += new EasyTouch.SwipeEndHandler(On_SwipeEnd);
    }

    private void UnsubscribeEvent()
    {
        EasyTouch.On_SwipeStart -= new EasyTouch.SwipeStartHandler(On_SwipeStart);
        EasyTouch.On_Swipe -= new EasyTouch.SwipeHandler(On_Swipe);
        EasyTouch.On_SwipeEnd -= new EasyTouch.SwipeEndHandler(On_SwipeEnd);
    }

    private void Update()
    {
    }
}
