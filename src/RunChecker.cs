/*
 * Runs the race's opening fade and start countdown, records finishing order, and moves to the next
 * race after a finish countdown. Start builds the UI, the fade overlay and both countdown objects,
 * with their animators frozen. Update advances the static timers to unfreeze them and to call
 * tournamentlist.nextrace. The finish trigger fills ducllist, sets the player's rank and arms the
 * end timer.
 */
using UnityEngine;
using UnityEngine.UI;

public class RunChecker : MonoBehaviour
{
    public static int currentscene;
   /// <summary>
   /// Both timers are static, so all instances share them; Start resets them.
   /// </summary>
   public static float delaystart=6;
    public static float delayend=-1;
    
    public int reachcounter;
    public static GameObject[] ducllist;
    public GameObject startcount;
    public GameObject endcount;
    public GameObject UI;
    public GameObject fadeblack;
    public float alpha=1;
    // Start is called before the first frame update
    void Start()
    {
        
 

     

       
      // Only the first instance builds the UI. Later ones return here, leave UI null, and so their
      // Update does nothing.
      if(GameObject.Find("UIx")!=null)
      {
          return;
      }
      
        alpha=1;
      // Has room for six finishers, indexed by reachcounter.
      ducllist=new GameObject[6];
      delaystart=6;
    delayend=-1;
   
    reachcounter=0;
         // Holder placed one unit in front of the main camera, so both countdowns follow the
         // camera.
         GameObject co=GameObject.Instantiate(new GameObject());
                     co.transform.parent=Camera.main.transform;
                    co.transform.localPosition=new Vector3(0,0,1);
                    co.name="CCCCC";
                    Debug.Log("CCCCC TRY");
                    UI=GameObject.Instantiate(Resources.Load("tounament prf/UI Race")as GameObject);
                    UI.name="UIx";
            fadeblack=GameObject.Instantiate(Resources.Load("tounament prf/fadeblack")as GameObject);
            fadeblack.transform.parent=UI.transform;
            fadeblack.GetComponent<RectTransform>().localPosition=Vector3.zero;
            startcount=GameObject.Instantiate(Resources.Load("tounament prf/countDown_start_obj")as GameObject);
            
            GameObject p=startcount.transform.Find("countdown_panel_bgSVG").gameObject;
            GameObject l=startcount.transform.Find("countdown_light_outSVG").gameObject;
            GameObject n=startcount.transform.Find("countdown_3SVG").gameObject;
            // Increasing sorting orders draw the panel, then the light, then the number on top.
            p.GetComponent<SVGImporter.SVGRenderer>().sortingOrder=30001;
            l.GetComponent<SVGImporter.SVGRenderer>().sortingOrder=30002;
            n.GetComponent<SVGImporter.SVGRenderer>().sortingOrder=30003;
            
            startcount.transform.parent=co.transform;
            startcount.transform.localPosition=new Vector3(0,0,0);
            // A speed of 0 freezes the countdown until Update releases it.
            startcount.GetComponent<Animator>().speed=0;
            
           endcount=GameObject.Instantiate(Resources.Load("tounament prf/countDown_end_obj")as GameObject);
           p=endcount.transform.Find("countdown_panel_bgSVG").gameObject;
            l=endcount.transform.Find("countdown_light_yellowSVG").gameObject;
            n=endcount.transform.Find("countdown_3SVG").gameObject;
            p.GetComponent<SVGImporter.SVGRenderer>().sortingOrder=30001;
            l.GetComponent<SVGImporter.SVGRenderer>().sortingOrder=30002;
            n.GetComponent<SVGImporter.SVGRenderer>().sortingOrder=30003;
            endcount.transform.parent=co.transform;
            endcount.transform.localPosition=new Vector3(0,0,0);
            endcount.GetComponent<Animator>().speed=0;


          
           
       
        
        
    }

    // Update is called once per frame
    void Update()
    {
         if(UI==null)
        {
            return;
        }
        // Trace from 6: after one second the fade starts, losing 2 alpha per second, so it is
        // clear at about 4.5. At 4 the start countdown plays, and below 0 it is hidden.
        delaystart-=Time.deltaTime;
        if(delaystart<5)
        {
            alpha=alpha-Time.deltaTime*2.0f;
        }
        if(alpha<=0)
        {
            // Scaling to zero hides the overlay once it is fully transparent.
            fadeblack.transform.localScale=Vector3.zero;
        }
        fadeblack.GetComponent<Image>().color=new Color(0,0,0,alpha);
        startcount.transform.position=Camera.main.transform.position;
        if(delaystart<4)
        {
            startcount.GetComponent<Animator>().speed=1;
        }
       if(delaystart<0)
       {
       
                 
                 startcount.transform.transform.localScale=Vector3.zero;
 
       }
       // The end timer stays at -1 until the first finisher arms it, so this branch stays idle
       // until then.
       if(delayend>0)
       {
           Debug.Log(Mathf.Floor(delayend));
          
          delayend-=Time.deltaTime;
           // The end countdown plays during the last four of its eight seconds.
           if(delayend<=4.0F)
       {
           endcount.GetComponent<Animator>().speed=1;
          
          
       }
           if(delayend<=0)
           {
               endcount.transform.transform.localScale=Vector3.zero;
               // Setting -2 leaves the >0 branch, so this countdown stops after calling nextrace.
               delayend=-2;
               tournamentlist.nextrace();
             
           }
       
       }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag=="Player")
        {
           PlayerClass pc=other.gameObject.GetComponent<PlayerClass>();
            // Keeps the duck picture alive across scene loads, so ducllist still points at it
            // later.
            DontDestroyOnLoad(pc.picture);
            // The first finisher goes to slot 0, and the counter becomes 1, which is its rank.
            ducllist[reachcounter]=pc.picture;
            reachcounter++;
            Debug.Log(pc.playername+" hit Finish Point at"+reachcounter);
            pc.stand=true;
            if(pc.playername=="YOU")
            {
                // The rank is stored in the slot at currentindex-1.
                tournamentducksetting.teamrank[tournamentlist.currentindex-1]=reachcounter;
                Debug.Log("map:"+tournamentlist.currentindex+" rank:"+tournamentducksetting.teamrank[tournamentlist.currentindex-1]);
            }
           // Only an unarmed timer (-1 or below) is set, so later finishers do not restart the
           // countdown.
           if(delayend<=-1)
           {
            delayend=8;
           }
            // Once every duck in the first map entry has finished, the race ends at once without
            // waiting for the countdown.
            if(reachcounter>=tournamentducksetting.currentmapdata[0].duck.Length)
            {
            Debug.Log("end");
            
            delayend=-2;
            tournamentlist.nextrace();
            }
        }
    }
}
