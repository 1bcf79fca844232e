/*
 * Reacts when an item enters the nest trigger while the bird is above y 1.5, using the height
 * CS_Player publishes. For the worm, blackworm and snake tags it plays the first AudioSource and
 * spawns a different prefab (plus2, stars or plus5) at starsSP. Each spawned instance is removed
 * after one second.
 */
using UnityEngine;

public class CS_Nest : MonoBehaviour
{
    private AudioSource audio1;
    public GameObject stars;
    public GameObject plus2;
    public GameObject plus5;
    public Transform starsSP;

    // Start is called before the first frame update
    void Start()
    {
        AudioSource[] aSources;
        aSources=gameObject.GetComponents<AudioSource>();
        audio1=aSources[0];
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // The three checks are separate, but a GameObject carries a single tag, so at most one
        // branch runs per contact.
        if (col.gameObject.tag=="worm"&&CS_Player.gBirdypos>1.5f)
        {
            audio1.Play();
            var popup=Instantiate(plus2, new Vector3(starsSP.transform.position.x,starsSP.transform.position.y,transform.position.z), transform.rotation);
            Destroy(popup.gameObject,1f);
            
        }
        if (col.gameObject.tag=="blackworm"&&CS_Player.gBirdypos>1.5f)
        {
            audio1.Play();
            var star=Instantiate(stars, new Vector3(starsSP.transform.position.x,starsSP.transform.position.y,transform.position.z), transform.rotation);
            Destroy(star.gameObject,1f);
            
        }
        if (col.gameObject.tag=="snake"&&CS_Player.gBirdypos>1.5f)
        {
            audio1.Play();
            var popup=Instantiate(plus5, new Vector3(starsSP.transform.position.x,starsSP.transform.position.y,transform.position.z), transform.rotation);
            Destroy(popup.gameObject,1f);
        }

    }
}
