using UnityEngine;

//램프 이동 (조이스틱, 좌우 버튼, 점프)
public class LampMoveManager : MonoBehaviour
{
	public bool JoystickIng = true;   //조이스틱 사용 가능
	public Transform joystickPad;     //조이스틱 패드 ("JoyStick"/"Pade"), 비어 있으면 찾음
	public float joystickRadius = 100f; //패드가 움직이는 최대 거리 (가중치 1)
	public float maxSpeed = 3f;       //좌우 최대 속도
	public float jumpPower = 4f;      //점프 속도

	private bool isJump = false;      //공중에 있는지
	private bool isTJump = true;      //점프 버튼 사용 가능 (튜토리얼)
	private int moveType = 0;         //0 : 땅, 1 : 물 속
	private bool isDrag = false;
	private float dragStartX;
	private float buttonWeight;       //좌우 버튼 가중치 (1 오른쪽, -1 왼쪽)
	private int buttonFrame = -2;     //좌우 버튼이 마지막으로 눌린 프레임 (이번 또는 지난 프레임이면 누르고 있음)

	private LampInfo info;
	private Rigidbody body;

	void Start()
	{
		info = GetComponent<LampInfo>();
		body = GetComponent<Rigidbody>();
	}

	void Update()
	{
		if (joystickPad == null)
		{
			GameObject stick = GameObject.Find("JoyStick");
			if (stick != null) joystickPad = stick.transform.FindChild("Pade");
		}
		DragPad();
		float weight = GetPadWeight();
		if (weight != 0f)
		{
			Move(weight);
		}
	}

	//마우스(터치) 드래그로 패드를 움직임
	void DragPad()
	{
		if (joystickPad == null || !joystickPad.gameObject.activeInHierarchy)
		{
			return;
		}
		if (Input.GetMouseButtonDown(0))
		{
			isDrag = true;
			dragStartX = Input.mousePosition.x;
		}
		if (isDrag && Input.GetMouseButton(0))
		{
			float x = Mathf.Clamp(Input.mousePosition.x - dragStartX, -joystickRadius, joystickRadius);
			joystickPad.localPosition = new Vector3(x, 0f, 0f);
		}
		else if (isDrag)
		{
			isDrag = false;
			joystickPad.localPosition = Vector3.zero;
		}
	}

	//조이스틱 사용 여부 (끄면 패드도 가운데로)
	public void SetJoystick(bool isOn)
	{
		JoystickIng = isOn;
		if (!isOn && joystickPad != null)
		{
			joystickPad.localPosition = Vector3.zero;
			isDrag = false;
		}
	}

	//조이스틱 가중치 -1(왼쪽) ~ 1(오른쪽), 좌우 버튼을 누르고 있으면 1 또는 -1
	public float GetJoystickWeight()
	{
		if (Time.frameCount - buttonFrame <= 1)
		{
			return buttonWeight;
		}
		return GetPadWeight();
	}

	//조이스틱 패드 가중치
	float GetPadWeight()
	{
		if (!JoystickIng || joystickPad == null || joystickRadius <= 0f)
		{
			return 0f;
		}
		return Mathf.Clamp(joystickPad.localPosition.x / joystickRadius, -1f, 1f);
	}

	//좌우 버튼 (누르고 있는 동안 매 프레임)
	public void MoveButton(bool right)
	{
		buttonWeight = right ? 1f : -1f;
		buttonFrame = Time.frameCount;
		Move(buttonWeight);
	}

	void Move(float weight)
	{
		if (info == null) info = GetComponent<LampInfo>();
		if (body == null) body = GetComponent<Rigidbody>();
		if (info == null || body == null || !info.control || info.jumpState)
		{
			return;
		}
		float x = Mathf.Clamp(body.velocity.x + info.speed * weight, -maxSpeed, maxSpeed);
		body.velocity = new Vector3(x, body.velocity.y, body.velocity.z);
	}

	//점프 버튼
	public void OnJumpButton()
	{
		if (info == null) info = GetComponent<LampInfo>();
		if (body == null) body = GetComponent<Rigidbody>();
		if (info == null || body == null || !isTJump || !info.control || info.jumpState)
		{
			return;
		}
		//물 속(1)에서는 공중에서도 뛸 수 있음
		if (isJump && moveType != 1)
		{
			return;
		}
		isJump = true;
		body.velocity = new Vector3(body.velocity.x, jumpPower, body.velocity.z);
	}

	//착지하면 다시 점프 가능
	void OnCollisionEnter(Collision other)
	{
		isJump = false;
	}

	public void SetJump(bool jump)
	{
		isJump = jump;
	}

	public bool GetJump()
	{
		return isJump;
	}

	//점프 버튼 사용 가능 여부 (스테이지1 튜토리얼이 켬)
	public void TJump(bool isOn)
	{
		isTJump = isOn;
	}

	//이동 타입 0 : 땅, 1 : 물 속
	public void SetType(int type)
	{
		moveType = type;
	}
}
