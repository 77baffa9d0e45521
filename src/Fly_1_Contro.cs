/*
 * Steers and moves the duck in the vertical flying minigame. Fly_1_GameSystem and Fly_1_Food call
 * addSpeed to launch or boost it, and left and right input from UI buttons or arrow keys sets
 * rotSide, which Update turns into rotation. Each frame speed drops by reduceSpeed, and once it
 * goes negative the duck switches to a falling state with a mirrored angle. It stays that way
 * until the next addSpeed lifts it again, while horizontal position is held inside the camera
 * width.
 */
using UnityEngine;

public class Fly_1_Contro : MonoBehaviour {
	/// <summary>
	/// Vertical step per frame: addSpeed raises it, and reduceSpeed, set by Fly_1_GameSystem at
	/// start, lowers it.
	/// </summary>
	public float speed;
	public float speed_x;
	public float reduceSpeed;
	public bool allowFly = false;

	public GameObject fallText;

	/// <summary>
	/// Turn direction: 1 raises the angle, which moves leftward; -1 lowers it; 0 holds it.
	/// </summary>
	private int rotSide;
	private bool allowRot = false;
	private float currentAngle = 0f;
	/// <summary>
	/// Travel direction in degrees; every assignment keeps it at currentAngle plus 90, so zero
	/// rotation means straight up.
	/// </summary>
	private float fakeAngle = 90f;
	private float rotSpeed;
	private bool fall;
	GameObject system;

	private float distanceTotal = 0f;

	private float fixAngle;

	private float camHeight;
	private float camWidth;

	private bool holdButton = false;
	private bool holdButtonL = false;
	private bool holdButtonR = false;

	/// <summary>
	/// Left gives rotSide 1 while rising and -1 while falling; right gives the opposite.
	/// </summary>
	public void buttonDown(string button_side) {
		Vector3 pos = gameObject.transform.position;
		if(button_side=="left"){
			holdButton = true;
			holdButtonL = true;

			if(fall==true){
				rotSide = -1;
			}else{
				rotSide = 1;
			}
		} else if (button_side=="right") {
			holdButton = true;
			holdButtonR = true;
			if(fall==true){
				rotSide = 1;
			}else{
				rotSide = -1;
			}
		}
	}
	/// <summary>
	/// If the other button is still held, holdButton stays true and rotSide is recomputed for it;
	/// releasing both sets rotSide to 0.
	/// </summary>
	public void buttonUp(string button_side) {
		if(button_side=="left"){
			holdButton = holdButtonR;
			holdButtonL = false;
		} else if (button_side=="right"){
			holdButton = holdButtonL;
			holdButtonR = false;
		}

		if(holdButtonL==false && holdButtonR==false){
			rotSide = 0;
		}

		if(holdButtonL==true){
			if(fall==true){
				rotSide = -1;
			}else{
				rotSide = 1;
			}
		}

		if(holdButtonR==true){
			if(fall==true){
				rotSide = 1;
			}else{
				rotSide = -1;
			}
		}
	}

	/// <summary>
	/// Ends any fall and resets to upright, flipping rotSide if a button is held because the
	/// falling sign convention no longer applies. Speed is only ever raised: at speed 0.1, a boost
	/// of 0.08 leaves it at 0.1.
	/// </summary>
	public void addSpeed(float speedNum){
		if(fall==true){
			currentAngle = 0;
			fakeAngle = 90;
			if(holdButton==true){
				if(rotSide==1){
					rotSide = -1;
				}else if(rotSide==-1){
					rotSide = 1;
				}
			}
		}
		fall = false;
		if(speed<speedNum){
			speed = speedNum;
		}
		allowFly = true;
	}

	void Start () {
		system = GameObject.Find("EventSystem");
		holdButton = false;
		allowFly = false;
		allowRot = false;
		currentAngle = 0f;
		fakeAngle = 90f;
		rotSpeed = system.GetComponent<Fly_1_GameSystem>().rotateSpeed;
		speed = 0;
		fall = false;
		fixAngle = system.GetComponent<Fly_1_GameSystem>().fixAngle;

		// Visible size: orthographicSize 5 with aspect 1.6 gives a height of 10 and a width of 16.
		camHeight = 2f * Camera.main.orthographicSize;
		camWidth = camHeight * Camera.main.aspect;
		Debug.Log("orthographicSize = "+Camera.main.orthographicSize+" , aspect = "+Camera.main.aspect);
		Debug.Log("camWidth = "+camWidth+" , camHeight = "+camHeight);
	}

	void Update () {
		if(allowFly==false){
			return;
		}

		bool allowMove = true;
		// Half the width less a 0.5 margin; with camWidth 16 the duck ranges from -7.5 to 7.5.
		float widthMove = Mathf.Abs(camWidth/2)-0.5f;
		float distanceFix = transform.position.x - Camera.main.transform.position.x;
		// Turning toward an edge the duck is already past resets the angle to upright while
		// rising.
		if(rotSide==1){
			if(distanceFix < -widthMove){
				allowMove = false;

			}
		}else if(rotSide==-1){
			if(distanceFix > widthMove){
				allowMove = false;
			}
		}else if(rotSide==0){
			if(distanceFix < -widthMove || distanceFix > widthMove){
				allowMove = false;
			}
		}
		if(allowMove==false){
			if(fall==false){
				currentAngle = 0;
				fakeAngle = 90;
			}
		}

		Vector3 posx = transform.position;
		// Clamps world x; Fly_1_GameSystem keeps the camera at x 0, so this matches the
		// camera-relative test above.
		if(posx.x < -widthMove){
			posx.x = -widthMove;
		}else if(posx.x > widthMove){
			posx.x = widthMove;
		}
		transform.position = posx;



		bool allowCalAngle = false;
		if(rotSide==-1&& currentAngle > -fixAngle){
			allowCalAngle = true;
		}else if(rotSide==1&& currentAngle < fixAngle){
			allowCalAngle = true;
		}
		allowCalAngle = true;

		if(allowCalAngle==true){
			// Rising adds the step twice, turning at twice rotSpeed degrees per second. Falling
			// adds a second step inside 130–230 and cancels it outside, then clamps to that range.
			currentAngle += rotSpeed * Time.deltaTime * rotSide;
			fakeAngle += rotSpeed * Time.deltaTime * rotSide;
			if(fall==false){
				currentAngle += rotSpeed * Time.deltaTime * rotSide;
				fakeAngle += rotSpeed * Time.deltaTime * rotSide;
			}else{
				if(currentAngle>=130 && currentAngle <=230){
					currentAngle += rotSpeed * Time.deltaTime * rotSide;
					fakeAngle += rotSpeed * Time.deltaTime * rotSide;
				}else{
					currentAngle -= rotSpeed * Time.deltaTime * rotSide;
					fakeAngle -= rotSpeed * Time.deltaTime * rotSide;
				}
				if(currentAngle<=130){
					currentAngle = 130;
					fakeAngle = 220;
				}
				if(currentAngle>=230){
					currentAngle = 230;
					fakeAngle = 320;
				}

				print("----------------- currentAngle = "+currentAngle);
				print("----------------- fakeAngle = "+fakeAngle);

				Vector3 scale = transform.localScale;

				// While falling, scale.x is positive for rotSide 1 and negative for -1.
				if(rotSide==1 && scale.x < 0){
					scale.x = Mathf.Abs(scale.x) * 1;
					transform.localScale = scale;
				}else if(rotSide==-1 && scale.x > 0){
					scale.x = Mathf.Abs(scale.x) * -1;
					transform.localScale = scale;
				}
			}
		}
		Vector3 pos = transform.position;
		Vector3 pos2 = transform.position;

		Quaternion q = transform.rotation;
		q.eulerAngles = new Vector3(0, 0, currentAngle);
		transform.rotation = q;


		// x uses the fixed speed_x and y uses speed; at fakeAngle 270 and speed 0.05 the duck
		// moves 0.05 down and not sideways.
		pos2.x += Mathf.Cos(fakeAngle*(Mathf.PI/180f)) * speed_x;
		pos2.y += Mathf.Sin(fakeAngle*(Mathf.PI/180f)) * speed;
		transform.position = pos2;


		if(fall==true){
			speed += 0.002f;
			print("currentAngle = "+currentAngle+",fakeAngle = "+fakeAngle);
		}else{

			speed = speed - reduceSpeed;
			// At the apex rotSide flips and the angle mirrors about the vertical: currentAngle 20
			// becomes 160 with fakeAngle 250, and since that is below 270, scale.x turns negative.
			if(speed<0){
				if(rotSide==1){
					rotSide = -1;
				}else if(rotSide==-1){
					rotSide = 1;
				}
				float oldAngle = currentAngle;
				currentAngle = 180 - oldAngle;
				fakeAngle = 270 - oldAngle;


				Vector3 scale = transform.localScale;
				
				if(fakeAngle>270){
					scale.x = Mathf.Abs(scale.x) * 1;
					transform.localScale = scale;
				}else if(fakeAngle<270){
					scale.x = Mathf.Abs(scale.x) * -1;
					transform.localScale = scale;
				}

				fall = true;
			}
			distanceTotal = distanceTotal + speed;
		}

		// Arrow keys are polled after movement, so they take effect on the next frame.
		if(Input.GetKeyDown(KeyCode.LeftArrow)){
			buttonDown("left");
		}
		if(Input.GetKeyDown(KeyCode.RightArrow)){
			buttonDown("right");
		}


		if(Input.GetKeyUp(KeyCode.LeftArrow)){
			buttonUp("left");
		}
		if(Input.GetKeyUp(KeyCode.RightArrow)){
			buttonUp("right");
		}
	}
}
