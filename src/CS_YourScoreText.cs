using UnityEngine;
using UnityEngine.UI;
public class CS_YourScoreText : MonoBehaviour
{
	// Start is called before the first frame update
	Text yourScore;
	void Start()
    {
		yourScore = GetComponent<Text>();
	}

    // Update is called once per frame
    void Update()
    {
		// Rebuilt every frame from the three counters, so this is where gCurrentScore is kept
		// current. Example: 12 worms, 3 poop bonus and 2 snakes show 17.
		globalCS.gCurrentScore = CS_startGameACC.gwormDelivered + CS_startGameACC.gPoopBonus + CS_startGameACC.gSnakeDelivered;
		yourScore.text = "" + globalCS.gCurrentScore;
	}
}
