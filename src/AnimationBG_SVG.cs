/*
 * Runs the same tiled-layer scroller, but each tile is a copy of a prefab measured through its
 * MeshRenderer, and layers are separated by z depth instead of sorting order. With cameraMove off,
 * every layer scrolls left by its own speed each frame. With cameraMove on, layer 1 stays put and
 * layers 2 to 4 are pinned to fixed fractions of the main camera's x, so they drift across the
 * screen at different rates as the camera moves. In both modes a layer's leftmost tile is
 * destroyed once it leaves the camera's left edge, and a new tile is appended at the strip's right
 * end.
 */
using UnityEngine;

public class AnimationBG_SVG : MonoBehaviour {
	
	public bool pause = false;
	/// <summary>
	/// Switches layers 2 to 4 from speed-driven scrolling to following the camera, and freezes
	/// layer 1 in world space.
	/// </summary>
	public bool cameraMove = false;
	/// <summary>
	/// Cached in Start and read only in cameraMove mode.
	/// </summary>
	private Camera cam;

	/// <summary>
	/// A prefab whose root must carry a MeshRenderer, because its bounds give the tile size.
	/// </summary>
	public GameObject BG1Sprite;
	protected GameObject layerObj1;
	public float layer1Speed;
	protected GameObject currentFirstObj_layer1;
	protected int currentNumberObj_layer1;
	public bool setYLayer1 = false;
	public float posYLayer1 = 0;
	
	public GameObject BG2Sprite;
	protected GameObject layerObj2;
	public float layer2Speed;
	protected GameObject currentFirstObj_layer2;
	protected int currentNumberObj_layer2;
	public bool setYLayer2 = false;
	public float posYLayer2 = 0;

	public GameObject BG3Sprite;
	protected GameObject layerObj3;
	public float layer3Speed;
	protected GameObject currentFirstObj_layer3;
	protected int currentNumberObj_layer3;
	public bool setYLayer3= false;
	public float posYLayer3 = 0;

	public GameObject BG4Sprite;
	protected GameObject layerObj4;
	public float layer4Speed;
	protected GameObject currentFirstObj_layer4;
	protected int currentNumberObj_layer4;
	public bool setYLayer4= false;
	public float posYLayer4 = 0;

	protected int side;
	protected int BG1_count;
	protected int BG2_count;
	protected int BG3_count;
	protected int BG4_count;
	protected float c_width;
	protected float c_height;
	
	// Use this for initialization
	void Start ()
	{
		// Half view sizes below set both the layers' start x and the recycling edge.
		cam = Camera.main;
		side = -1;
		c_height = 2f * Camera.main.orthographicSize;
		c_width = c_height * Camera.main.aspect;
		
		layerObj1 = new GameObject();
		layerObj1.name = "backgroundLayer1";
		Vector3 layer1_pos = layerObj1.transform.position;
		layer1_pos.x =  -(c_width/2);
		layerObj1.transform.position = layer1_pos;

		layerObj2 = new GameObject();
		layerObj2.name = "backgroundLayer2";
		Vector3 layer2_pos = layerObj2.transform.position;
		layer2_pos.x = -(c_width/2);
		layerObj2.transform.position = layer2_pos;

		layerObj3 = new GameObject();
		layerObj3.name = "backgroundLayer3";
		Vector3 layer3_pos = layerObj3.transform.position;
		layer3_pos.x = -(c_width/2);
		layerObj3.transform.position = layer3_pos;

		layerObj4 = new GameObject();
		layerObj4.name = "backgroundLayer4";
		Vector3 layer4_pos = layerObj4.transform.position;
		layer4_pos.x = -(c_width/2);
		layerObj4.transform.position = layer4_pos;
		
		BG1_count = 0;
		BG2_count = 0;
		BG3_count = 0;
		BG4_count = 0;

		currentNumberObj_layer1 = 1;
		currentNumberObj_layer2 = 1;
		currentNumberObj_layer3 = 1;
		currentNumberObj_layer4 = 1;

		for(int i = 1;i<=5;i++){
			if(BG1Sprite != null){
				BG1_count++;
				newBackground(BG1_count, 1, BG1Sprite);
			}
			if(BG2Sprite != null){
				BG2_count++;
				newBackground(BG2_count, 2, BG2Sprite);
			}
			if(BG3Sprite != null){
				BG3_count++;
				newBackground(BG3_count, 3, BG3Sprite);
			}
			if(BG4Sprite != null){
				BG4_count++;
				newBackground(BG4_count, 4, BG4Sprite);
			}
		}
		
	}
	
	protected virtual void newBackground(int number, int layerGroup, GameObject sp){
		
		// The clone is renamed right away so the path lookups below can find it.
		GameObject newObj = Instantiate(sp);
		newObj.name = "bg"+layerGroup+"_"+number;
		Vector3 parentPos = new Vector3(0,0,0);
		float posY = -9999;
		float posZ = 0;
		if(layerGroup == 1){
			newObj.transform.parent = layerObj1.transform;
			parentPos = layerObj1.transform.position;
			currentFirstObj_layer1 = GameObject.Find(layerObj1.name+"/bg1_"+currentNumberObj_layer1);
			if(setYLayer1)
				posY = posYLayer1;
			// Layers get z 10, 12, 13 and 14, so with a camera looking along +z, layer 1 is
			// nearest and layer 4 farthest.
			posZ = 10f;

		}
		else if(layerGroup == 2){
			newObj.transform.parent = layerObj2.transform;
			parentPos = layerObj2.transform.position;
			currentFirstObj_layer2 = GameObject.Find(layerObj2.name+"/bg2_"+currentNumberObj_layer2);

			if(setYLayer2)
				posY = posYLayer2;
			posZ = 12f;
		}
		else if(layerGroup == 3){
			newObj.transform.parent = layerObj3.transform;
			parentPos = layerObj3.transform.position;
			currentFirstObj_layer3 = GameObject.Find(layerObj3.name+"/bg3_"+currentNumberObj_layer3);
			if(setYLayer3)
				posY = posYLayer3;
			posZ = 13f;
		}
		else if(layerGroup == 4){
			newObj.transform.parent = layerObj4.transform;
			parentPos = layerObj4.transform.position;
			currentFirstObj_layer4 = GameObject.Find(layerObj4.name+"/bg4_"+currentNumberObj_layer4);
			if(setYLayer4)
				posY = posYLayer4;
			posZ = 14f;
		}
		Vector3 newPos = newObj.transform.position;
		Bounds spriteBound = newObj.GetComponent<MeshRenderer>().bounds;
		float spriteWidth = spriteBound.max.x - spriteBound.min.x;
		float spriteHeight = spriteBound.max.y - spriteBound.min.y;


		newPos.x = parentPos.x + (spriteWidth * (number -1));
		if(posY != -9999){
			newPos.y = posY;
		}else{
			// Sits the mesh's bottom on the bottom edge of a view centred on y = 0.
			newPos.y = -(c_height/2) + (spriteHeight/2);
		}
		
		// Overrides whatever z the prefab was saved with.
		newPos.z = posZ;


		newObj.transform.position = newPos;

	}
	
	protected bool checkDistanceDestroy(GameObject target){
		bool isDestroy = false;
		Vector3 camPos = Camera.main.transform.position;
		Vector3 targetPos = target.transform.position;
		Bounds spriteBound = target.GetComponent<MeshRenderer>().bounds;
		float spriteWidth = spriteBound.max.x - spriteBound.min.x;
		
		// The edge test uses the live camera position, so recycling works whether the layers move
		// or the camera does.
		if(targetPos.x + (spriteWidth/2) < (camPos.x-(c_width/2))){
			Destroy(target);
			isDestroy = true;
		}
		return isDestroy;
	}
	// Update is called once per frame
	protected virtual void Update ()
	{
		
		print(Time.timeScale);
		if(pause == false && Time.timeScale!= 0){
			Vector3 posObj = layerObj1.transform.position;
			// In cameraMove mode layer 1 is never shifted, so it scrolls at the camera's full
			// speed on screen.
			if(cameraMove == false){
				posObj.x = posObj.x + (layer1Speed*side);

				layerObj1.transform.position = posObj;
			}
			if(currentFirstObj_layer1 != null && (checkDistanceDestroy(currentFirstObj_layer1) )){
				BG1_count++;
				currentNumberObj_layer1++;
				newBackground(BG1_count, 1, BG1Sprite);
			}



			posObj = layerObj2.transform.position;
			if(cameraMove == false){
				posObj.x = posObj.x + (layer2Speed*side);
				layerObj2.transform.position = posObj;
			}else{
				// x = camera x * factor - 1, with factor 0.1, 0.5 and 0.8 for layers 2, 3 and 4.
				// With the camera at 10, the layers sit at 0, 4 and 7. Relative to the camera they
				// then appear moved back by 9, 5 and 2 units, so higher-numbered layers drift
				// least.
				Vector3 camPos = cam.transform.position;
				camPos.x = (camPos.x*0.1f)-1;
				posObj.x = camPos.x;
				layerObj2.transform.position = posObj;
			}
			
			if(currentFirstObj_layer2 != null && (checkDistanceDestroy(currentFirstObj_layer2) )){
				BG2_count++;
				currentNumberObj_layer2++;
				newBackground(BG2_count, 2, BG2Sprite);
			}



			posObj = layerObj3.transform.position;
			if(cameraMove == false){
				posObj.x = posObj.x + (layer3Speed*side);
				layerObj3.transform.position = posObj;
			}else{
				Vector3 camPos = cam.transform.position;
				camPos.x = (camPos.x*0.5f)-1;
				posObj.x = camPos.x;
				layerObj3.transform.position = posObj;
			}
			
			if(currentFirstObj_layer3 != null && (checkDistanceDestroy(currentFirstObj_layer3) )){
				BG3_count++;
				currentNumberObj_layer3++;
				newBackground(BG3_count, 3, BG3Sprite);
			}



			posObj = layerObj4.transform.position;
			if(cameraMove == false){
				posObj.x = posObj.x + (layer4Speed*side);
				layerObj4.transform.position = posObj;
			}else{
				Vector3 camPos = cam.transform.position;
				camPos.x = (camPos.x*0.8f)-1;
				posObj.x = camPos.x;
				layerObj4.transform.position = posObj;
			}
			
			if(currentFirstObj_layer4 != null && (checkDistanceDestroy(currentFirstObj_layer4) )){
				BG4_count++;
				currentNumberObj_layer4++;
				newBackground(BG4_count, 4, BG4Sprite);
			}
		}



	}
}
