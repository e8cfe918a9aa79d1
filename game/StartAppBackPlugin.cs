using UnityEngine;
using StartApp;

public class StartAppBackPlugin : MonoBehaviour {
    // Use this for initialization
    void Start () {
        // Loading at start gives the ad time to be ready before the back key is pressed.
        StartAppWrapper.loadAd();
    
    }
    
    // Update is called once per frame
    void Update () {
    
    
        // if back button clicked
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // GetKeyUp fires once per press, on release.
            showAdAndExit();
        }
    
    }
    
    void showAdAndExit()
    {
        StartAppWrapper.showAdAndExit();
    }
}
