using UnityEngine;
using UnityEngine.UI;

public class CS_SDText : MonoBehaviour
{
    // Start is called before the first frame update

    private Text snakeDeliver;
    
    void Start()
    {
        snakeDeliver=GetComponent<Text>();
        
    }

    // Update is called once per frame
    void Update()
    {
        // Redrawn every frame from the shared snake delivery count.
        snakeDeliver.text=""+CS_startGameACC.gSnakeDelivered;
        
    }
}
