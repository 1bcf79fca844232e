using UnityEngine;
using UnityEngine.UI;

public class CS_ShowBestName1 : MonoBehaviour
{
    // Start is called before the first frame update

    private Text userBest;
    private int pCondition;
    void Start()
    {
        userBest=GetComponent<Text>();
        // Loaded once. Update mirrors the global, so later changes to gName1 appear without
        // reloading.
        globalCS.gName1=PlayerPrefs.GetString("cfwV2_Name1");
        pCondition=0;
    }

    // Update is called once per frame
    void Update()
    {
        userBest.text=""+globalCS.gName1;
    }
}
