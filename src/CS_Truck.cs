/*
 * Ends the round when the bird touches it. It plays a sound, spawns a feather 1.5 units and an
 * effect 0.5 units left of magSP, destroys the bird object and sets gGameState to 100.
 */
using UnityEngine;

public class CS_Truck : MonoBehaviour
{
    // Start is called before the first frame update
    public Transform magSP;
    public GameObject feather;
    public GameObject effect;
    private AudioSource audio1;

    void Start()
    {
        AudioSource[] aSources;
        aSources=gameObject.GetComponents<AudioSource>();
        audio1=aSources[0];
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag=="bird")
        {

            audio1.Play();
            var todestroy=Instantiate(feather,new Vector3(magSP.transform.position.x-1.5f,magSP.transform.position.y,transform.position.z), transform.rotation);
            Instantiate(effect,new Vector3(magSP.transform.position.x-0.5f,magSP.transform.position.y,transform.position.z), transform.rotation);
            Destroy(col.gameObject);
            // The feather is removed after 0.8 s; the effect instance is left in place here.
            Destroy(todestroy.gameObject,0.8f);
            CS_startGameACC.gGameState=100;

        }
        
    }
}
