using UnityEngine;

using UnityEngine.SceneManagement;


public class Swim_8_Bg : MonoBehaviour
{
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
        // Despawn at 40 units behind the camera; the decrement lets Swim_8_System spawn a
        // replacement, keeping five pieces alive.
        if (camPos.x - pos.x > 40)
        {
            Swim_8_System.floor1Count--;
            Destroy(this.gameObject);
        }


        // Scrolls left by a fixed amount per frame, not scaled by deltaTime, so scroll rate
        // follows frame rate.
        pos.x -= Swim_8_System.speed;
        this.transform.position = pos;
    }
}
