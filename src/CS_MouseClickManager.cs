/*
 * Button handlers for on-screen controls that mirror the player's drop and poop input. They change
 * the same CS_startGameACC counters and spawn at the bird position that CS_Player publishes each
 * frame.
 */
using UnityEngine;

public class CS_MouseClickManager : MonoBehaviour
{
    private AudioSource audio1;
    public GameObject poop;

    void Start()
    {
        AudioSource[] aSources;
        aSources=gameObject.GetComponents<AudioSource>();
        audio1=aSources[0];
    }
    public void ButtonDrop()
    {
        // Raises the shared drop flag, which a carried worm clears in its next Update.
        CS_startGameACC.gDrop=1;
        audio1.Play();
    }
    public void ButtonPoop()
    {
        // Spawning needs a stored dropping; each one spawned here uses one up.
        if (CS_startGameACC.gCurrentPoop>0)
        {
            Instantiate(poop, new Vector3(CS_Player.gBirdxpos,CS_Player.gBirdypos,transform.position.z), transform.rotation);
            audio1.Play();
            CS_startGameACC.gCurrentPoop=CS_startGameACC.gCurrentPoop-1;
        }

    }
}
