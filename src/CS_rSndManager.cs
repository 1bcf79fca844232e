/*
 * Plays occasional ambient sounds: each frame a roll of 0 to 1499 picks one of five sources for
 * the values 2 to 6, giving each a 1 in 1500 chance per frame.
 */
using UnityEngine;

public class CS_rSndManager : MonoBehaviour
{
	AudioSource audio1;
	AudioSource audiocerfam;
	AudioSource audioCowMoo;
	AudioSource audioCrow;
	AudioSource audioKooka;
	AudioSource audioSheep;
	// Start is called before the first frame update
	void Start()
    {
		// Indexing up to 5 needs at least six AudioSources on this object, taken in component
		// order.
		AudioSource[] sources = GetComponents<AudioSource>();
		audio1 = sources[0];
		audiocerfam = sources[1];
		audioCowMoo = sources[2];
		audioCrow = sources[3];
		audioKooka = sources[4];
		audioSheep = sources[5];
	}

    // Update is called once per frame
    void Update()
    {
        int lvRand= Random.Range(0, 1500);
        switch (lvRand)
        {
            case 2:
                audiocerfam.Play();
                break;
            case 3:
                audioCowMoo.Play();
                break;
            case 4:
                audioCrow.Play();
                break;
            case 5:
                audioKooka.Play();
                break;
            case 6:
                audioSheep.Play();
                break;
        }
    }
}
