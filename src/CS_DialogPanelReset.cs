using UnityEngine;
using UnityEngine.UI;
public class CS_DialogPanelReset : MonoBehaviour
{
	int pCondition;
	Animator anim;
	// Start is called before the first frame update
	void Start()
    {
		pCondition = 0;
		anim = GetComponent<Animator>();
	}

    // Update is called once per frame
    void Update()
    {
        // gReset 1 asks for the panel to show and 2 for it to hide. pCondition makes each trigger
        // fire only once.
        if (pCondition == 0 && globalCS.gReset==1)
        {
			anim.SetTrigger("trigger_show");
			pCondition = 1;
        }

		if (pCondition == 1 && globalCS.gReset == 2)
		{
			anim.SetTrigger("trigger_hide");
			pCondition = 0;
			// Returns to 0 so the reset button can open the panel again.
			globalCS.gReset = 0;
		}

	}
}
