using UnityEngine;
using UnityEngine.UI;

public class CS_WDText : MonoBehaviour
{
    // Start is called before the first frame update

    private Text wormDeliver;
    
    void Start()
    {
        wormDeliver=GetComponent<Text>();
        
    }

    // Update is called once per frame
    void Update()
    {
        // Redrawn every frame from the shared worm delivery count.
        wormDeliver.text=""+CS_startGameACC.gwormDelivered;
        
    }
}
