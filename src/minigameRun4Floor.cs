/*
 * Tiles the runner's floor. When the camera's left edge reaches this piece's x, it clones itself
 * once, one collider width to the right. Each clone carries this script, so the chain continues,
 * and a piece destroys itself once it is more than 18 units behind that edge.
 */
using UnityEngine;
using DUCK;

public class minigameRun4Floor : MonoBehaviour 
{
	/// <summary>
	/// Ensures each piece spawns exactly one successor.
	/// </summary>
	private bool nextBuild;
	private GameObject nextFloorObj;

	void Start () 
	{
		nextBuild = false;
	}
	
	void Update () 
	{
		Vector3 spp = Camera.main.transform.position;
		Vector3 p = gameObject.transform.position;
		if((spp.x - aspectset.horzExtent) >= p.x && !nextBuild)
		{
			nextBuild = true;
			nextFloorObj = (GameObject) Instantiate(gameObject);
            float g = transform.position.x + GetComponent<BoxCollider2D>().bounds.size.x;
            Vector3 v = nextFloorObj.transform.position;
			v.x = g;
			nextFloorObj.transform.position = v;
		}
		if((spp.x - aspectset.horzExtent)  > p.x + 18)
        {
            Destroy(gameObject);
        }
	}
}
