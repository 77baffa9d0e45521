using UnityEngine;

public class JumpTrigger : MonoBehaviour
{
    public float jumpDelay; 
    public float jumpPower;
    public float jumpSpeed;
    public float jumpSpeedDuration;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Fires once per entry. A second duck entering overwrites nothing shared, since each
    /// PlayerClass gets its own jump values.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag=="Player")
        {        
            Debug.Log("Jump");
            PlayerClass pc=other.gameObject.GetComponent<PlayerClass>();
            pc.jump=true;
            // Scales the zone's delay by this duck's jump stat as a percentage, so a stat of 50
            // with jumpDelay 2 gives a delay of 1.
            pc.jumpdelay=jumpDelay*tournamentducksetting.currentmapdata[pc.mapindex].duck[pc.duckindex].jump/100f;
            pc.jumppower =jumpPower;
            pc.jumpspeed=jumpSpeed;
            pc.jumpspeedduration=jumpSpeedDuration;
            Debug.Log(pc.jumpspeedduration);
            Vector3 v=pc.gameObject.transform.position;
            // Snaps the duck onto the jump zone's x position.
            if(v.x!=gameObject.transform.position.x)
            {
                v.x=gameObject.transform.position.x;
                pc.gameObject.transform.position=v;     
            }
        }
    }
}
