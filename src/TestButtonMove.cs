/*
 * Switches the player's movement input between on-screen buttons and a joystick, saving the choice
 * through UserData. Button-down callbacks record which side is pressed, and Update then calls
 * MoveButton on the LampMoveManager of the object named Lamp on each frame that has a touch.
 * Releasing either button sends UIBullet(true) and, a moment later, UIBullet(false).
 */
using UnityEngine;
using UnityEngine.UI;

public class TestButtonMove : MonoBehaviour
{

    public UIController Controller;

    public Toggle joyStickToggle;         // 조이스틱 토글 버튼
    public Toggle ButtonToggle;          // 버튼 토글 버튼
    public bool isButton;                  // 버튼이 눌려있는지
    private bool isRightButton;          // 오른쪽 버튼인지

    public GameObject[] controlObject;       // 0 : 버튼(조이스틱 비활성화), 1 : 조이스틱

    public StoryTeller _storyTeller;

    public bool isPathMoveing = false;    // 진행바가 움직이는지

    void Awake()
    {
        // A stored value of 0 picks the joystick and 1 the buttons; any other value leaves the
        // controls and toggles as they are.
        if (UserData.GetUserController() == 0)
        {
            ChangeButton(true);
            joyStickToggle.isOn = true;
            ButtonToggle.isOn = false;
        }
        else if(UserData.GetUserController() == 1)
        {
            ChangeButton(false);
            joyStickToggle.isOn = false;
            ButtonToggle.isOn = true;
        }
    }

    void Update()
    {
        if (isButton)
        {
            if (isRightButton)
            {
                // This needs an active touch, so mouse input alone triggers no movement; the Lamp
                // object is looked up anew every frame.
                if(Input.touchCount > 0)
                    GameObject.Find("Lamp").GetComponent<LampMoveManager>().MoveButton(true);
            }
            else
            {
                if(Input.touchCount > 0)
                    GameObject.Find("Lamp").GetComponent<LampMoveManager>().MoveButton(false);
            }
        }
    }
    
    /// <summary>
    /// The button-down handlers set the side; movement repeats on every touched frame until a
    /// matching Off handler clears isButton.
    /// </summary>
    public void RightMoveButtonOn()
    {
        isRightButton = true;
        isButton = true;
    }
    public void LeftMoveButtonOn()
    {
        isRightButton = false;
        isButton = true;
    }

    public void RightMoveButtonOff()
    {
        isButton = false;
        Controller.UIBullet(true);
        // 즉시할시에 이동이 되지 않아 딜레이
        Invoke("DelayBullet", 0.01f);
    }
    public void LeftMoveButtonOff()
    {
        isButton = false;
        Controller.UIBullet(true);
        // 즉시할시에 이동이 되지 않아 딜레이
        Invoke("DelayBullet", 0.01f);
    }

    /// <summary>
    /// Invoke calls this by name 0.01 s after a release, so renaming it breaks both Off handlers;
    /// it ends the UIBullet(true) pulse.
    /// </summary>
    void DelayBullet()
    {
        Controller.UIBullet(false);
    }

    // 버튼과 조이스틱을 체인지
    public void ChangeButton(bool isJoystick)
    {
        // The choice is saved even when the controls stay hidden because _storyTeller is open or
        // the path is moving.
        if(isJoystick)
        {
            UserData.SetUserController(0);
            if (!_storyTeller.isOpened && !isPathMoveing)
            {
                ControllerSetActive(0, true);
                ControllerSetActive(1, false);
            }
        }
        else
        {
            UserData.SetUserController(1);
            if (!_storyTeller.isOpened && !isPathMoveing)
            {
                ControllerSetActive(0, false);
                ControllerSetActive(1, true);
            }
        }
    }

    // 조이스틱은 비활성 시 스프라이트만 false
    // 버튼은 비활성 시 버튼 자체 false
    public void ControllerSetActive(int type, bool isActive)
    {
        // Type 0 acts on controlObject[1], the joystick, whose first two children must carry a
        // UISprite; type 1 acts on the RightButton and LeftButton children of controlObject[0];
        // any other type does nothing.
        if (type == 0)
        {
            if (isActive)
            {
                controlObject[1].transform.GetChild(0).gameObject.GetComponent<UISprite>().enabled = true;
                controlObject[1].transform.GetChild(1).gameObject.GetComponent<UISprite>().enabled = true;
            }
            else
            {
                controlObject[1].transform.GetChild(0).gameObject.GetComponent<UISprite>().enabled = false;
                controlObject[1].transform.GetChild(1).gameObject.GetComponent<UISprite>().enabled = false;
            }
        }
        else if (type == 1)
        {
            if (isActive)
            {
                controlObject[0].transform.FindChild("RightButton").gameObject.SetActive(true);
                controlObject[0].transform.FindChild("LeftButton").gameObject.SetActive(true);
            }
            else
            {
                controlObject[0].transform.FindChild("RightButton").gameObject.SetActive(false);
                controlObject[0].transform.FindChild("LeftButton").gameObject.SetActive(false);
            }
        }
    }
}
