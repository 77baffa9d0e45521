/*
 * Sets static world width and height from the main orthographic camera: size 5 at 16:9 gives
 * height 10 and width 17.78. checkCameraScope also logs them.
 */
using UnityEngine;

public class GetSizeMinigameCamera : MonoBehaviour {

	public static float width;
	public static float height;

	public static void checkCameraScope(){
		height = 2.0f * Camera.main.orthographicSize;
		width = height * Camera.main.aspect;
		print("--------------- camera scope----------------");
		print("WIDTH = " + width);
		print("HEIGHT = " + height);
	}

	// Use this for initialization
	void Start () {
		height = 2.0f * Camera.main.orthographicSize;
		width = height * Camera.main.aspect;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
