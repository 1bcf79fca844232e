/*
 * Throws the object up and to the left with a random force when it spawns. If it touches the bird,
 * it plays a sound, spawns an effect and a feather left of magSP, destroys the bird and sets
 * gGameState to 100.
 */
using UnityEngine;


public class CS_PropelRock : MonoBehaviour
{
    // Start is called before the first frame update
    private float jumpforce;
    private float angle;
    public Transform magSP;
    public GameObject feather;
    public GameObject effect;
    private AudioSource audio1;

    void Start()
    {
        jumpforce= Random.Range(450f,600f);
        angle=Random.Range(-850f,-650f);
        // Called only once, so the launch is a single push with an upward force of 450–600 and a
        // leftward force of 650–850.
        gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(angle,jumpforce));
        AudioSource[] aSources;
        aSources=gameObject.GetComponents<AudioSource>();
        audio1=aSources[0];
               
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag=="bird")
        {
            
            audio1.Play();
            Instantiate(effect,new Vector3(magSP.transform.position.x-0.5f,magSP.transform.position.y,transform.position.z), transform.rotation);
            var todestroy=Instantiate(feather,new Vector3(magSP.transform.position.x-1.5f,magSP.transform.position.y,transform.position.z), transform.rotation);
            Destroy(col.gameObject);
            // Only the feather is timed out, after 0.8 s; the effect instance is not destroyed
            // here.
            Destroy(todestroy.gameObject,0.8f);
            CS_startGameACC.gGameState=100;

        }
        
    }
}
