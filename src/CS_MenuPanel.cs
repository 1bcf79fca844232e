using UnityEngine;

/// <summary>
/// Turns changes in CS_MenuControl.gShow into one animator trigger per change, not one per frame.
/// </summary>
public class CS_MenuPanel : MonoBehaviour
{
    private Animator anim;
    /// <summary>
    /// 0 means the panel was last told to hide, 1 means it was last told to show.
    /// </summary>
    private int pCondition;
    private void Awake() 
    {
        anim = GetComponent<Animator>();
    }
    // Start is called before the first frame update
    void Start()
    {
        pCondition=0;
    }

    // Update is called once per frame
    void Update()
    {
        if (CS_MenuControl.gShow==1&&pCondition==0)
        {
            anim.SetTrigger("trigger_show");
            pCondition=1;
        }
        // Any value other than 1 counts as hidden.
        if (pCondition==1&&CS_MenuControl.gShow!=1)
        {
            anim.SetTrigger("trigger_hide");
            pCondition=0;
        }
        
    }
}
