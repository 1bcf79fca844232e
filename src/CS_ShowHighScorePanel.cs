/*
 * Slides the panel in when the current score beats the third saved best score during game state
 * 101, and out when the state reaches 105. pCondition steps from 0 to 1 to 2, so each animation
 * plays at most once. Start needs two AudioSources on the object.
 */
using UnityEngine;

public class CS_ShowHighScorePanel : MonoBehaviour
{
    private Animator anim;
    private int pCondition;
    private AudioSource audio1;
    private AudioSource audio2;
    private void Awake() 
    {
        anim = GetComponent<Animator>();
    }
    // Start is called before the first frame update
    void Start()
    {
        pCondition=0;
        AudioSource[] aSources;
        aSources=gameObject.GetComponents<AudioSource>();
        audio1=aSources[0];
        audio2=aSources[1];
    }

    // Update is called once per frame
    void Update()
    {
        if (globalCS.gCurrentScore>globalCS.gBestScore3&&CS_startGameACC.gGameState==101&&pCondition==0)
        {
            audio2.Play();
            anim.SetTrigger("trigger_show");
            pCondition=1;
        }
        if (CS_startGameACC.gGameState==105&&pCondition==1)
        {
            anim.SetTrigger("trigger_hide");
            audio1.Play();
            pCondition=2;
        }
        
    }
}
