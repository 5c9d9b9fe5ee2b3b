/*
 * Drives a swipe demo: each frame it copies the minimum length, time limit and relevance from UI
 * controls into an AnySwipe instance, then, once a swipe is reported, names its direction on a
 * text label and fires the Swipe animator trigger. A toggleable mode checks only for an upward
 * swipe. Separately, it times how long the left mouse button is held and reports when that passes
 * the time limit.
 */
using UnityEngine;
using UnityEngine.UI;

public class Demo : MonoBehaviour
{
    public AnySwipe anySwipe;
    public Animator swipeAnim;
    public Text swipeText;
    public InputField minLenghtInput;
    public InputField timeLimitInput;
    public Slider relevanceSlider;
    public Text relevanceLabel;
    public bool onlyUpSwipe = false;
    /// <summary>
    /// These are the eight direction vectors set in Awake; the diagonals are normalized so all
    /// eight have length 1.
    /// </summary>
    private Vector2 swipeUp;
    private Vector2 swipeUpRight;
    private Vector2 swipeRight;
    private Vector2 swipeDownRight;
    private Vector2 swipDown;
    private Vector2 swipeDownLeft;
    private Vector2 swipeLeft;
    private Vector2 swipeLeftUp;

    /// <summary>
    /// Besides being pushed to AnySwipe, this gates the hold timer at the end of Update, which runs
    /// only while the value is above 0.
    /// </summary>
    private float timeLimit = -1;
    private float time;
    private bool isMouseDown;

    void Awake()
    {
        swipeUp = Vector2.up;
        swipeUpRight = new Vector2(1, 1);
        swipeUpRight.Normalize();
        swipeRight = Vector2.right;
        swipeDownRight = new Vector2(1, -1);
        swipeDownRight.Normalize();
        swipDown = -Vector2.up;
        swipeDownLeft = new Vector2(-1, -1);
        swipeDownLeft.Normalize();
        swipeLeft = -Vector2.right;
        swipeLeftUp = new Vector2(-1, 1);
        swipeLeftUp.Normalize();
    }

    void Update()
    {

        string txtMinLenght = minLenghtInput.text;
        int minLenght;
        // If the field doesn't parse as an integer, AnySwipe keeps its previous minimum length.
        if (int.TryParse(txtMinLenght, out minLenght))
        {
            anySwipe.minLenght = minLenght;
        }

        string txtTimeLimit = timeLimitInput.text;
        // When parsing fails, TryParse writes 0 to timeLimit, turning the hold timer off while
        // AnySwipe keeps its last limit.
        if (float.TryParse(txtTimeLimit, out timeLimit))
        {
            anySwipe.timeLimit = timeLimit;
        }

        anySwipe.relevance = relevanceSlider.value;
        // f2 shows two decimals, so a value of 0.5 reads 0.50.
        relevanceLabel.text = "Relevance\n" + relevanceSlider.value.ToString("f2");

        if (!onlyUpSwipe)
        {
            if (anySwipe.IsSwiped())
            {

                // Cardinal directions are tested before diagonals, so when a swipe passes more
                // than one check, the earlier one in this chain is shown.
                if (anySwipe.CheckForSwipe(swipeUp))
                {

                    swipeText.text = "Swipe Up";
                    swipeAnim.SetTrigger("Swipe");
                }
                else if (anySwipe.CheckForSwipe(swipeRight))
                {

                    swipeText.text = "Swipe Right";
                    swipeAnim.SetTrigger("Swipe");
                }
                else if (anySwipe.CheckForSwipe(swipDown))
                {

                    swipeText.text = "Swipe Down";
                    swipeAnim.SetTrigger("Swipe");
                }
                else if (anySwipe.CheckForSwipe(swipeLeft))
                {

                    swipeText.text = "Swipe Left";
                    swipeAnim.SetTrigger("Swipe");
                }
                else if (anySwipe.CheckForSwipe(swipeUpRight))
                {

                    swipeText.text = "Swipe Up Right";
                    swipeAnim.SetTrigger("Swipe");
                }
                else if (anySwipe.CheckForSwipe(swipeDownRight))
                {

                    swipeText.text = "Swipe Down Right";
                    swipeAnim.SetTrigger("Swipe");
                }
                else if (anySwipe.CheckForSwipe(swipeDownLeft))
                {

                    swipeText.text = "Swipe Down Left";
                    swipeAnim.SetTrigger("Swipe");
                }
                else if (anySwipe.CheckForSwipe(swipeLeftUp))
                {

                    swipeText.text = "Swipe Up Left";
                    swipeAnim.SetTrigger("Swipe");
                }
            }
        }
        else
        {
            if (anySwipe.IsSwiped())
            {
                if (anySwipe.CheckForSwipe(swipeUp))
                {
                    swipeText.text = "Swipe Up";
                    swipeAnim.SetTrigger("Swipe");
                }
            }
        }

        if (timeLimit > 0)
        {
            if (Input.GetMouseButtonDown(0))
            {
                time = Time.time;
                isMouseDown = true;
            }
            if (Input.GetMouseButtonUp(0))
            {
                isMouseDown = false;
            }
            if (isMouseDown)
            {
                // This is the time since the press; with a limit of 0.5 and a press at 3.0, the
                // message appears on the first frame after 3.5. Clearing isMouseDown stops it
                // repeating until the next press.
                float outOfTime = Time.time - time;
                if (outOfTime > timeLimit)
                {
                    swipeText.text = "Run Out Of Time";
                    isMouseDown = false;
                    swipeAnim.SetTrigger("Swipe");
                }
            }
        }
    }

    /// <summary>
    /// Switches Update between the eight-direction chain and the up-only check.
    /// </summary>
    public void SetOnlyUpSwipe(bool isTrue)
    {
        onlyUpSwipe = isTrue;
    }
}
