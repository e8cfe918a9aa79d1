/*
 * Shows an ad campaign when the scene starts, then each frame hit-tests the first touch against a
 * games button, tinting it red while pressed and opening more games when the finger lifts over it.
 */
using UnityEngine;

public partial class PlayHavenIntegration : MonoBehaviour
 {
    public GUITexture gamesButton;

    // Use this for initialization
    void Start () 
    {			
        AdMobMyAndroidAdapter.Instance().DisplayCampaign();
    }
    
    // Update is called once per frame
    void Update()
    {
        // Only the first touch is checked; other fingers are ignored.
        if (Input.touches.Length > 0)
        {
            if (gamesButton.HitTest(Input.touches[0].position))
            {
                gamesButton.color = Color.red;
                if (Input.touches[0].phase == TouchPhase.Ended) 
                { 
                    gamesButton.color = Color.gray;
                    AdMobMyAndroidAdapter.Instance().MoreGames();
                }
            }
            else
            {
                gamesButton.color = Color.gray;
            }             
        }        
    }
}
