// Stand-in for the AnySwipe swipe-detection plug-in: a working replacement written from its callers. A swipe
// is a press of mouse button 0 and its release at least minLenght pixels apart (Input.mousePosition) within
// timeLimit seconds of game time (no limit when timeLimit <= 0). IsSwiped() is true in the frame of that
// release; CheckForSwipe(direction) is then true when the swipe's direction lies within `relevance` of the
// given one (dot product of the normalised vectors >= relevance).
using UnityEngine;

public class AnySwipe : MonoBehaviour
{
    public float minLenght = 100f;
    public float timeLimit = 1f;
    [Range(0f, 1f)] public float relevance = 0.8f;

    bool pressed;
    Vector2 startPosition;
    float startTime;
    int polledFrame = -1;
    int swipeFrame = -1;
    Vector2 swipe;

    void Update()
    {
        Poll();
    }

    // Reads this frame's input once, whichever comes first: Update or a caller's question.
    void Poll()
    {
        if (polledFrame == Time.frameCount) return;
        polledFrame = Time.frameCount;
        if (Input.GetMouseButtonDown(0))
        {
            pressed = true;
            startPosition = Input.mousePosition;
            startTime = Time.time;
        }
        if (Input.GetMouseButtonUp(0) && pressed)
        {
            pressed = false;
            Vector2 delta = (Vector2)Input.mousePosition - startPosition;
            bool inTime = timeLimit <= 0f || Time.time - startTime <= timeLimit;
            if (inTime && delta.magnitude >= minLenght)
            {
                swipe = delta;
                swipeFrame = Time.frameCount;
            }
        }
    }

    public bool IsSwiped()
    {
        Poll();
        return swipeFrame == Time.frameCount;
    }

    public bool CheckForSwipe(Vector2 direction)
    {
        return IsSwiped() && Vector2.Dot(swipe.normalized, direction.normalized) >= relevance;
    }
}
