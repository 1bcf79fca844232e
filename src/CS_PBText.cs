using UnityEngine;
using UnityEngine.UI;

public class CS_PBText : MonoBehaviour
{
    // Start is called before the first frame update

    private Text poopBonus;
    
    void Start()
    {
        poopBonus=GetComponent<Text>();
        
    }

    // Update is called once per frame
    void Update()
    {
        // Redrawn every frame from the shared bonus value.
        poopBonus.text=""+CS_startGameACC.gPoopBonus;
        
    }
}
