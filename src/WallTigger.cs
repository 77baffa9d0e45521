/*
 * While a player with a roll below 10 is inside, turns off its gravity, sets its wall flag and
 * stores -1 in roll as a marker. When the player leaves, gravity goes back to 2 and roll to 360.
 */
using UnityEngine;

public class WallTigger : MonoBehaviour
{
       // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag=="Player")
        {
            
          PlayerClass pc=other.gameObject.GetComponent<PlayerClass>();
            // Players whose roll is 10 or more pass through unaffected.
            if(pc.roll<10)
            {      
          Debug.Log(pc.playername+" upforcewall");
          pc.GetComponent<Rigidbody2D>().gravityScale=0;
          
          pc.wall=true;
          pc.roll=-1;
          
          }
         
        }
    }
     private void OnTriggerExit2D(Collider2D other)
    {
        if(other.tag=="Player")
        {
            
          PlayerClass pc=other.gameObject.GetComponent<PlayerClass>();
            // Only players that still carry the -1 marker are restored.
            if(pc.roll==-1)
            {      
          Debug.Log(pc.playername+" release wall");
          pc.GetComponent<Rigidbody2D>().gravityScale=2;
          
          pc.wall=false;
          pc.roll=360;
          
          }
         
        }
    }
     
    
}
