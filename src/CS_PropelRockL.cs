/*
 * Works like CS_PropelRock but throws the object to the right. Its bird collision handling is the
 * same: sound, effect and feather near magSP, the bird destroyed and gGameState set to 100.
 */
using UnityEngine;


public class CS_PropelRockL : MonoBehaviour
{
    private float jumpforce;
    private float angle;
    public Transform magSP;
    public GameObject feather;
    public GameObject effect;
    private AudioSource audio1;
    // Start is called before the first frame update
    void Start()
    {
        jumpforce= Random.Range(450f,600f);
        // The bounds are given high first; both are positive, so the horizontal push is to the
        // right.
        angle=Random.Range(850f,650f);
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
            Destroy(todestroy.gameObject,0.8f);
            // CS_PropelRock and CS_Truck write the same value when the bird is hit.
            CS_startGameACC.gGameState=100;

        }
        
    }
}
