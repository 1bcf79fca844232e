using UnityEngine;

public class CS_MenuControl : MonoBehaviour
{
    // 0 = false, 1 = true
    public static int gShow;
    // Start is called before the first frame update
    void Start()
    {
        // The menu starts shown. CS_MenuPanel watches this flag.
        gShow=1;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
