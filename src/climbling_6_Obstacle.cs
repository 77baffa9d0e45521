/*
 * Climbing obstacle: touching the object named DuckMaster calls gameover on climbing_6_System.
 * Once more than 10 below the camera, it decrements its lane's counter, so the system spawns a
 * replacement, and destroys itself.
 */
using UnityEngine;

public class climbling_6_Obstacle : MonoBehaviour {
	private GameObject system;
	/// <summary>
	/// Lane 1–6, set by climbing_6_System; any other value frees no slot.
	/// </summary>
	public int id;
	void OnTriggerEnter2D(Collider2D other){
		string name = other.gameObject.name;
		if(name=="DuckMaster"){
			system.GetComponent<climbing_6_System>().gameover();
		}
	}

	void Start () {
		system = GameObject.Find("EventSystem");
	}
	
	void Update () {
		Vector3 pos = transform.position;
		Vector3 posCam = Camera.main.transform.position;

		float dis = posCam.y - pos.y;
		if(dis>10){
			if(id==1){
				climbing_6_System.obstacleCountArea1--;
			}else if(id==2){
				climbing_6_System.obstacleCountArea2--;
			}else if(id==3){
				climbing_6_System.obstacleCountArea3--;
			}else if(id==4){
				climbing_6_System.obstacleCountArea4--;
			}else if(id==5){
				climbing_6_System.obstacleCountArea5--;
			}else if(id==6){
				climbing_6_System.obstacleCountArea6--;
			}
			Destroy(this.gameObject);
		}
	}
}
