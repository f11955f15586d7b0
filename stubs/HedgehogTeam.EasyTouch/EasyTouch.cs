// Stand-in for the EasyTouch plug-in (HedgehogTeam.EasyTouch): watches the finger through Input
// each frame and raises On_SwipeStart, On_Swipe (with the frame's delta) and On_SwipeEnd.
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
    public class Gesture
    {
        public Vector2 position;
        public Vector2 startPosition;
        public Vector2 deltaPosition;
        public EasyTouch.SwipeDirection swipe;
        public float swipeLength;
    }

    public class EasyTouch
    {
        public enum SwipeDirection { None, Left, Right, Up, Down, UpLeft, UpRight, DownLeft, DownRight, Other }

        public delegate void SwipeStartHandler(Gesture gesture);
        public delegate void SwipeHandler(Gesture gesture);
        public delegate void SwipeEndHandler(Gesture gesture);

        public static event SwipeStartHandler On_SwipeStart;
        public static event SwipeHandler On_Swipe;
        public static event SwipeEndHandler On_SwipeEnd;

        static bool down, swiping;
        static Vector2 start, last;

        static EasyTouch() { Engine.frameHooks.Add(Update); }

        static void Update()
        {
            Vector2 now = Input.mousePosition;
            if (Input.GetMouseButtonDown(0)) { down = true; swiping = false; start = last = now; }
            if (!down) return;
            Vector2 delta = now - last;
            if (delta.magnitude > 0)
            {
                Gesture g = Make(now, delta);
                if (!swiping) { swiping = true; if (On_SwipeStart != null) On_SwipeStart(g); }
                if (On_Swipe != null) On_Swipe(g);
                last = now;
            }
            if (Input.GetMouseButtonUp(0) || !Input.GetMouseButton(0))
            {
                down = false;
                if (swiping && On_SwipeEnd != null) On_SwipeEnd(Make(now, Vector2.zero));
                swiping = false;
            }
        }

        static Gesture Make(Vector2 now, Vector2 delta)
        {
            Vector2 total = now - start;
            SwipeDirection dir = SwipeDirection.None;
            // Only Left, Right, Up, Down or None come out here, by the larger axis of the drag
            // since the press, unlike the plug-in, which also reports diagonal directions.
            if (total.magnitude > 0)
                dir = System.Math.Abs(total.x) >= System.Math.Abs(total.y)
                    ? (total.x < 0 ? SwipeDirection.Left : SwipeDirection.Right)
                    : (total.y < 0 ? SwipeDirection.Down : SwipeDirection.Up);
            return new Gesture { position = now, startPosition = start, deltaPosition = delta, swipe = dir, swipeLength = total.magnitude };
        }
    }
}
