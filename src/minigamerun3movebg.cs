/*
 * Recycles background segments for the run minigame and sets their platform speeds. In Start, and
 * whenever a segment scrolls a full width past the view's left edge, it raises run3cam.startspeed
 * by speedperdeep and gives each platform column a new random speed. On recycle it also jumps
 * three widths forward and may spawn up to five coins ahead. An index below 0 skips placement and
 * recycling.
 */
using UnityEngine;
public class minigamerun3movebg : MonoBehaviour
{
    public GameObject refbglong;
    public int index = 0;
    public minigamerun3movebg() { }
    private void randomspeed()
    {
        // Children are named by column then row as digit strings, such as "11", "12" and "13". The
        // loop stops at the first column without a row-1 child, and each found column must have
        // rows 1 to 3.
        for (int index = 1; index < 10; index++)
        {
            if (null == transform.Find(index + string.Empty + 1))
                break;

            run3cam cam = Camera.main.GetComponent<run3cam>();

            // One random addition is shared by the three platforms of a column, so they move at
            // the same speed.
            float random = Random.Range(cam.addMinSpeed, cam.addMaxSpeed);

            for (int subidx = 1; subidx < 4; subidx++)
            {
                GameObject obj = transform.Find(index + string.Empty + subidx).gameObject;

                minigamerun3platf platform = obj.GetComponent<minigamerun3platf>();
                if (platform.directtion == -1)
                {
                    // With startspeed 0.6 and a random value of 0.3, a downward platform gets 0.45
                    // and an upward one 0.9 at the default amps, capped at 10.
                    platform.currentspeed = (cam.startspeed + random) * cam.downspeedamp;
                }
                else {
                    platform.currentspeed = (cam.startspeed + random) * cam.upspeedamp;
                }
                if (platform.currentspeed > 10)
                {
                    platform.currentspeed = 10;
                }

            }

        }
    }

    // Use this for initialization
    void Start()
    {
        run3cam cam = Camera.main.GetComponent<run3cam>();
        // Every segment adds speedperdeep in its Start, so the shared speed also grows with the
        // number of segments.
        cam.startspeed += cam.speedperdeep;
        randomspeed();


        if (index > -1)
            EasyAccessBase.G0_setPosition(gameObject, 6.73f + (index) * EasyAccessBase.G0_getSize(refbglong).x, transform.position.y);

    }

    // Update is called once per frame
    void Update()
    {
        if (index > -1)
        {
            if (transform.position.x < (Camera.main.transform.position.x - aspectset.horzExtent) - EasyAccessBase.G0_getSize(refbglong).x)
            {
                run3cam cam = Camera.main.GetComponent<run3cam>();
               
                cam.startspeed += cam.speedperdeep;
                randomspeed();

                // A jump of three widths places the recycled segment after the last one when three
                // segments lie end to end.
                EasyAccessBase.G0_setPosition(gameObject, transform.position.x + (3) * EasyAccessBase.G0_getSize(refbglong).x, transform.position.y);

                for (int cidx = 0; cidx < 5; cidx++)
                {


                    // Integer Random.Range(1, 100) yields 1 to 99, so rate 100 always spawns; each
                    // of the five tries is independent.
                    if (UnityEngine.Random.Range(1, 100) < cam.rate)
                    {

                        GameObject cobj = CoinSystem.createCoin(GameObject.Find("duck"), GameObject.Find("coinmaster"), cam.coinval, true, false);
                        Vector2 backat = cobj.transform.position;
                        // The coin is placed 1 to 19 units past this segment's x plus the
                        // horizontal extent, at a random height within the view's vertical extent.
                        backat.x = transform.position.x + aspectset.horzExtent + UnityEngine.Random.Range(1, 20);
                        backat.y = Camera.main.transform.position.y + UnityEngine.Random.Range(-aspectset.vertExtent, aspectset.vertExtent);
                        cobj.transform.position = backat;

                    }
                }
            }
        }

    }
}
