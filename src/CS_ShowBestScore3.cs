/*
 * Loads the third saved best score into globalCS at start. CS_ShowHighScorePanel compares against
 * this value, and it is shown each frame padded to six digits.
 */
using UnityEngine;
using UnityEngine.UI;

public class CS_ShowBestScore3 : MonoBehaviour
{
    // Start is called before the first frame update

    private Text userBest;
    private int pCondition;
    private string mydigit="";
    void Start()
    {
        userBest=GetComponent<Text>();
        globalCS.gBestScore3=PlayerPrefs.GetInt("cfwV2_BestScore3");
        pCondition=0;
    }

    // Update is called once per frame
    void Update()
    {
        CheckDigit();
        userBest.text=""+mydigit+globalCS.gBestScore3;
    }
    private void CheckDigit()
    {
        // For example, 999 gets "000" and shows as 000999, and 10000 gets "0" and shows as 010000.
        // Values of 100000 or more leave mydigit as the last frame set it.
        int digit=globalCS.gBestScore3;
        if (digit<10)
        {
            mydigit="00000";
        }
        if (digit>9&&digit<100)
        {
            mydigit="0000";
        }
        if (digit>99&&digit<1000)
        {
            mydigit="000";
        }
        if (digit>999&&digit<10000)
        {
            mydigit="00";
        }
        if (digit>9999&&digit<100000)
        {
            mydigit="0";
        }
    }
}
