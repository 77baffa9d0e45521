/*
 * Spawner and score clock for the falling-block minigame. A one-second timer adds scoreAmp to the
 * score and shortens the spawn interval by creatfaster, down to createfastest. A second countdown,
 * createleft, spawns prf[8] at a random x between the side walls at the top edge around cam_y.
 * With chance coinrate it also drops a coin there.
 */
using UnityEngine;

public class minigamejump3 : MonoBehaviour {


    public GameObject leftlimit;
    public GameObject rightlimit;
    public int icecreatetime = 1000;
    public float createbolcktime = 1;
    public float creatfaster = 0.1F;
    public float createfastest = 0.5F;
    public float createleft = 1.0f;
    public float timecount = 0;
    public float coinrate = 100.0f;
    public float score = 0;
    public float scoreAmp = 50;
    public GameObject[] prf;
    public GameObject player;
    // Use this for initialization
    void Start () {
        timecount = 1;

        // With keyboard control, the on-screen button canvas is removed.
        if (AssignControl.keyboard)
            Destroy(GameObject.Find("Canvas"));

    }
	
	// Update is called once per frame
	void Update ()
    {
        timecount -= Time.deltaTime;
        if (timecount < 0)
        {
            // With defaults 1, 0.1 and 0.5, the interval goes 0.9, 0.8 and so on, reaching the 0.5
            // floor after about five seconds.
            createbolcktime -= creatfaster;
            if (createbolcktime < createfastest)
                createbolcktime = createfastest;

            score += scoreAmp;
            MinigameInformationUI.score = score;
            timecount = 1;
        }

        float leftbound = leftlimit.transform.position.x;
        float rightbound = rightlimit.transform.position.x;


        createleft -= Time.deltaTime;
        if (createleft < 0)
        {
            // The next spawn waits the current interval, so a shorter interval applies from the
            // following block.
            createleft = createbolcktime;
            GameObject iobj = GameObject.Instantiate(prf[8]);
            Vector3 ilscale = iobj.transform.localScale;
            ilscale.x = 0.5F; ilscale.y = 0.5F;
            iobj.transform.localScale = ilscale;
           

            Vector3 ipos = iobj.transform.position;
            SpriteRenderer isptr = iobj.GetComponent<SpriteRenderer>();
            // Keeps the whole block inside the walls by trimming, from each side, half the block
            // width, half the wall width and a margin of 5% of the wall width.
            ipos.x =  Random.Range(leftbound + (iobj.GetComponent<Renderer>().bounds.size.x / 2) + (leftlimit.GetComponent<Renderer>().bounds.size.x / 2)+ (leftlimit.GetComponent<Renderer>().bounds.size.x * 5/100),
                                         rightbound - (iobj.GetComponent<Renderer>().bounds.size.x / 2) - (rightlimit.GetComponent<Renderer>().bounds.size.x / 2) - (rightlimit.GetComponent<Renderer>().bounds.size.x * 5 / 100));
            // Height is cam_y plus aspectset.vertExtent, less half the block height.
            ipos.y = control_minigamejump3.cam_y + aspectset.vertExtent - (isptr.bounds.size.y / 2);
         
            iobj.transform.position = ipos ;

           
            // Integer Random.Range(0, 100) yields 0 to 99, so coinrate 100 spawns a coin every
            // time and 0 never does.
            if (Random.Range(0, 100) < coinrate)
            {
                GameObject cobj = CoinSystem.createCoin(player, GameObject.Find("coin"), 1, true, true);
                cobj.GetComponent<Rigidbody2D>().gravityScale = 3.0F;

                Vector3 cpos = cobj.transform.position;
                cpos.x = Random.Range(leftbound + 1.0F, rightbound - 1.0F);
                SpriteRenderer csptr = cobj.GetComponent<SpriteRenderer>();
                cpos.y = control_minigamejump3.cam_y + aspectset.vertExtent - (csptr.bounds.size.y / 2);
                cobj.transform.position = cpos;

                // minigamejump3_deadhit checks for the name "coin" to ignore coins that hit the
                // head.
                cobj.name = "coin";


            }


        }
    }
}
