using UnityEngine;

public class aspectset : MonoBehaviour {
	public GameObject tl;
	public GameObject br;
	public static float vertExtent;
	public static float horzExtent;

	public static void ReStart()
	{
		// horzExtent = vertExtent * width / height. For example, size 5 at 1920x1080 gives a
		// half-width of about 8.89.
		vertExtent = Camera.main.GetComponent<Camera>().orthographicSize ;
		// Calculate the horizontal extent of the camera's view.
		horzExtent = vertExtent * Screen.width / Screen.height;
		Debug.Log("aspect try");
	}
	void Start () {
		vertExtent = Camera.main.GetComponent<Camera>().orthographicSize ;
		// Calculate the horizontal extent of the camera's view.
		horzExtent = vertExtent * Screen.width / Screen.height;
		Debug.Log("aspect try");
	}
	
	// Update is called once per frame
	void Update () {
		// tl and br follow the view's top-left and bottom-right corners. br is used whenever tl is
		// set.
		if(tl != null)
		{
			tl.transform.position = new Vector2(Camera.main.transform.position.x-horzExtent,Camera.main.transform.position.y+vertExtent);
			br.transform.position = new Vector2(Camera.main.transform.position.x+horzExtent,Camera.main.transform.position.y-vertExtent);
		}
	}
}
