/*
 * Moves one worm through four states in pCondition: 0 crawls sideways, 1 rides under the bird
 * after touching it, 2 falls under physics after a drop, and 3 is delivered. The drop arrives
 * through the shared gDrop flag set by CS_Player or CS_MouseClickManager. Reaching the chicks
 * while falling updates the hunger, dropping and delivery counters in CS_startGameACC.
 */
using UnityEngine;

public class CS_WormAction : MonoBehaviour
{
    private Rigidbody2D rb;
    private int pCondition;
    private float pSpeed;
    public float pDirection=-1f;
    public Transform magpiePos;
    private AudioSource audio1;
    private AudioSource audio2;
    private AudioSource audio3;
    // Start is called before the first frame update
    void Start()
    {
        pCondition=0;
        pSpeed=Random.Range(0.5f, 1f);
        rb=GetComponent<Rigidbody2D>();
        // The worm stays kinematic until it is dropped, so physics does not move it while it
        // crawls or is carried.
        rb.isKinematic=true;
        AudioSource[] aSources;
        aSources=gameObject.GetComponents<AudioSource>();
        audio1=aSources[0];
        audio2=aSources[1];
        // Start needs three AudioSources on the object.
        audio3=aSources[2];

        
    }

    // Update is called once per frame
    void Update()
    {
        if (pCondition==0)
        {
            moveWorm(new Vector2(pDirection,0));
        }
        if (pCondition==1)
        {
            // Keeps the worm 0.2 units below the bird's published position.
            transform.position=new Vector3(CS_Player.gBirdxpos,CS_Player.gBirdypos-0.2f,transform.localPosition.z);
        }
        if (CS_startGameACC.gDrop==1&&pCondition==1)
        {
            rb.isKinematic=false;
            // Clearing the flag here means one drop press releases only the first carried worm
            // whose Update runs.
            CS_startGameACC.gDrop=0;
            CS_startGameACC.gMaxLoad--;
            pCondition=2;
        }
        
    }
    void moveWorm(Vector2 direction)
    {
        // With pDirection -1 the worm crawls left at 0.5 to 1 units per second.
        transform.Translate(direction*pSpeed*Time.deltaTime);
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag=="bird"&&pCondition==0)
        {
            pCondition=1;
            PlayRandomSnd();
        }
        if (col.gameObject.tag=="chicks"&&pCondition==2)
        {
            // Destroy takes effect at the end of the frame, so the counter updates below still
            // run.
            Destroy(this.gameObject);
            // Hunger rises by 2 and is capped at 500: 497 becomes 499, and 498 or more is set
            // straight to 500.
            if (CS_startGameACC.gCurrentHunger<498)
            {
                CS_startGameACC.gCurrentHunger=CS_startGameACC.gCurrentHunger+2;
            }
            else
            {
            CS_startGameACC.gCurrentHunger=500;
            }
            // Each delivered worm also gives the bird one dropping, up to gMaxPoop.
            if (CS_startGameACC.gCurrentPoop<CS_startGameACC.gMaxPoop)
            {
                CS_startGameACC.gCurrentPoop++;
            }
            CS_startGameACC.wormCount--;
            // wormCount falls by one per delivery while gwormDelivered rises by two.
            CS_startGameACC.gwormDelivered=CS_startGameACC.gwormDelivered+2;
            pCondition=3;
        }
    }
    private void PlayRandomSnd()
    {
        // The integer Random.Range excludes its upper bound, so rdm is 0, 1 or 2. A 0 goes to
        // default and plays the third clip, so each of the three clips is equally likely.
        int rdm=Random.Range(0,3);
        switch(rdm)
        {
            case 1:
                audio1.Play();
                break;
            case 2:
                audio2.Play();
                break;
            case 3:
                audio3.Play();
                break;
            default:
                audio3.Play();
                break;
        }
        
    }
}
