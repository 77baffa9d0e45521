using UnityEngine;

public class AttachImage : MonoBehaviour {
	public GameObject image;
	public float shiftX;
	public float shiftY;
	public bool  dmode=false;
	
	// Use this for initialization

	void Start () {
		
		EasyAccessBase.G0_setAlpha(gameObject, 0);
	}

	
	// Update is called once per frame
	void Update () {
		// If image is gone, the thrown exception makes this object destroy itself.
		try{
		image.transform.position = transform.position + new Vector3(shiftX,shiftY);
		}catch{
			Destroy(this.gameObject);
		}
	}
}
