using UnityEngine;

/// <summary>
/// Removes itself once the camera is more than 20 units past it, decrementing the counter that
/// matches its id so the spawner can refill that row.
/// </summary>
public class Swim_7_floor : MonoBehaviour
{

    public int id;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per time
    void Update()
    {

        Vector3 camPos = Camera.main.transform.position;  // First Object
        Vector3 pos = this.transform.position; // Second Object
        
        Bounds F = this.GetComponent<BoxCollider2D>().bounds;
        if (camPos.x - pos.x > 20)
        {
            // Any id other than 2 or 3 counts against floor1Count.
            if (id == 3)
                Swim_7_System.floor3Count--;
            else if (id == 2)
                Swim_7_System.floor2Count--;
            else Swim_7_System.floor1Count--;
            Destroy(this.gameObject);
        }
    }
}
