/*
 * Walks the object left at a steady speed and now and then plays a throw animation, spawning a
 * rock at a set point a second later; it also plays random sounds. It needs at least three
 * AudioSources, used in component order.
 */
using UnityEngine;

public class CS_boy : MonoBehaviour
{
	private float pSpeed = 6f;
	private float pDirection = -1f;
	public GameObject rock;
	public Transform rSp;
	int pCondition;
	int pShoot;
	Animator anim;
	AudioSource audio1;
	AudioSource audio2;
	AudioSource audio3;
	// Start is called before the first frame update
	void Start()
    {
		pCondition=0;
		pShoot = 0;
		anim = GetComponent<Animator>();
		AudioSource[] sources = GetComponents<AudioSource>();
		audio1 = sources[0];
		audio2 = sources[1];
		audio3 = sources[2];
        audio1.Play();
	}

    // Update is called once per frame
    void Update()
    {
		// One roll of 0 to 299 per frame, so a throw starts about once in 300 frames.
		pShoot = Random.Range(0, 300);
		if (pCondition == 0 && pShoot==10 )
        {
			anim.SetTrigger("trigger_boyshoot");
			pCondition = 1;
		}

		if (pCondition == 1)
        {
			// Cleared in the same frame it is set, so each throw queues one SpawnRock; Invoke runs
			// on scaled time, so a pause delays the rock.
			Invoke("SpawnRock", 1f);
			pCondition = 0;
		}
		movetruck(new Vector2(pDirection, 0));
		int lvRand = Random.Range(0, 500);
		if (lvRand == 10)
        {
			audio3.Play();
		}
	}

    private void movetruck(Vector2 direction)
    {
        transform.Translate(direction * pSpeed * Time.deltaTime);
    }

	private void SpawnRock()
	{
		Instantiate(rock, new Vector3(rSp.transform.position.x, rSp.transform.position.y, transform.position.z), transform.rotation);
		audio2.Play();
	}
}
