/*
 * Spawns ten player objects, each paired with a freshly instantiated duck picture, stacks them
 * upward from the start point one unit apart, keeps them in a dictionary keyed by spawn index, and
 * then points the camera at one of them.
 */
using System.Collections.Generic;
using UnityEngine;

public class RacePlayerClass : MonoBehaviour
{
    public GameObject startpoint;
    
    private Dictionary<int,GameObject> playerlist;
    public  int playercount;
    // Start is called before the first frame update
    void Start()
    {
        playerlist=new Dictionary<int,GameObject>();
        int i=0;
        // The loop always spawns ten players; playercount does not limit it.
        for(i=0;i<10;i++)
        {
            GameObject duckpic=(GameObject)Instantiate(Resources.Load("tool/duck_rotate_able"));
            
            GameObject o=(GameObject)Instantiate(Resources.Load("tool/player"));
            PlayerClass pc=o.GetComponent<PlayerClass>();
            pc.picture=duckpic;
            
            // For example, i=3 places the player 3.0 units above the start point.
            o.transform.position=new Vector3(startpoint.transform.position.x,startpoint.transform.position.y+i*1.0f,startpoint.transform.position.z);
            playerlist.Add(i,o);
        }
        CameraClass cc=this.gameObject.GetComponent<CameraClass>();
        // playercount must be between 1 and 10, or the lookup throws.
        cc.m_look=playerlist[playercount-1];
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
