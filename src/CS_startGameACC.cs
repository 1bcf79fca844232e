/*
 * Holds the run's shared game state in static fields. It resets that state and spawns the magpie
 * when the scene starts, then counts hunger down until it reaches zero, which ends the run by
 * setting the game state to 100.
 */
using UnityEngine;

public class CS_startGameACC : MonoBehaviour
{
    public static int gGameState;
    public static int gCurrentPoop;
    public static int gMaxPoop;
    public static int gCurrentHunger;
    public static int gMaxHunger;
    /// <summary>
    /// 1 while a DecreaseHunger call is pending, so only one is queued at a time.
    /// </summary>
    int pCondition;
    public GameObject magpie;
    public Transform msp;
    public static int gDrop;
    public static int wormCount;
    public static int dogCount;
    public static int gMaxLoad;
    public static int gwormDelivered;
    public static int gSnakeDelivered;
    public static int gPoopBonus;
    public static int gGameScore;
    // Start is called before the first frame update
    void Start()
    {
        gGameState = 1;
        gCurrentPoop = 0;
        gMaxPoop = 10;
        gCurrentHunger = 500;
        gMaxHunger = 500;
        pCondition = 0;
        gDrop = 0;
        wormCount = 0;
        dogCount = 0;
        gMaxLoad = 0;
        gwormDelivered = 0;
        gSnakeDelivered = 0;
        gPoopBonus = 0;
        gGameScore = 0;
        Instantiate(magpie, new Vector3(msp.transform.position.x, msp.transform.position.y, msp.transform.position.z), transform.rotation);
        globalCS.gControl = 1;
    }

    // Update is called once per frame
    void Update()
    {
        if (gGameState == 1 && pCondition == 0)
        {
            // One point every 0.8 seconds of scaled time: from 500 that takes 400 seconds if
            // nothing refills it, and a timeScale of 0 stops it.
            Invoke("DecreaseHunger", 0.8f);
            pCondition = 1;
        }
        // A finished run moves on to 101, where the new high score panel checks the score.
        if (gGameState == 100)
        {
            gGameState = 101;
        }
    }

    private void DecreaseHunger()
    {
        if (gCurrentHunger > 0)
        {
            gCurrentHunger-=1;
            pCondition = 0;
        }
        else
        {
            // pCondition stays 1 here, so no further hunger calls are queued after the run ends.
            gGameState = 100;
        }
    }
}
