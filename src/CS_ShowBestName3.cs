using UnityEngine;
using UnityEngine.UI;

public class CS_ShowBestName3 : MonoBehaviour
{
    // Start is called before the first frame update

    private Text userBest;
    private int pCondition;
    void Start()
    {
        userBest=GetComponent<Text>();
        // Loaded once. Update mirrors the global, so later changes to gName3 appear without
        // reloading.
        globalCS.gName3=PlayerPrefs.GetString("cfwV2_Name3");
        pCondition=0;
    }

    // Update is called once per frame
    void Update()
    {
        userBest.text=""+globalCS.gName3;
    }
}
