using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the sprite for the first saved icon slot. The saved value indexes mysprite, so the array
/// must cover every value that can be stored.
/// </summary>
public class CS_IconShow1 : MonoBehaviour
{
    // Start is called before the first frame update

    private Image myImage;
    public Sprite[] mysprite;
    void Start()
    {
        myImage=GetComponent<Image>();
        // Read once. A missing key reads as 0, the first sprite.
        globalCS.gIcon1=PlayerPrefs.GetInt("cfwV2_Icon1");
    }

    // Update is called once per frame
    void Update()
    {
        // Re-read every frame, so other code that changes gIcon1 is shown at once.
        myImage.sprite=mysprite[globalCS.gIcon1];
    }
}
