using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the sprite for the second saved icon slot. The saved value indexes mysprite, so the array
/// must cover every stored value.
/// </summary>
public class CS_IconShow2 : MonoBehaviour
{
    // Start is called before the first frame update

    private Image myImage;
    public Sprite[] mysprite;
    void Start()
    {
        myImage=GetComponent<Image>();
        // Read once. A missing key reads as 0, the first sprite.
        globalCS.gIcon2=PlayerPrefs.GetInt("cfwV2_Icon2");
    }

    // Update is called once per frame
    void Update()
    {
        // Re-read every frame, so changes to gIcon2 are shown at once.
        myImage.sprite=mysprite[globalCS.gIcon2];
    }
}
