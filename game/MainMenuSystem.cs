/*
 * Drives a touch main menu: Escape quits, and each frame the first touch is hit-tested against two
 * screen buttons, tinting a touched button red and any other gray.
 */
using UnityEngine;

public partial class MainMenuSystem : MonoBehaviour {

    public GUITexture playButton;

    public GUITexture gamesButton;

    // Use this for initialization
    void Start () {
        // Resets time to normal speed, since the time scale carries over between scene loads.
        Time.timeScale = 1;        
    }
    
    // Update is called once per frame
    void Update () {

		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
		
		
		// With no touches, neither button's color changes this frame.
		if(Input.touches.Length > 0)
		{
        
			if(playButton.HitTest(Input.touches[0].position))
			{
                playButton.color = Color.red;
                if(Input.touches[0].phase == TouchPhase.Ended) 
				{ 
                    playButton.color = Color.gray;
					// Releasing the finger over play loads the scene at build index 1.
					Application.LoadLevel(1);

				}
				
			}
			else
			{
                playButton.color = Color.gray;
			}
            
            
            if(gamesButton.HitTest(Input.touches[0].position))
			{
                gamesButton.color = Color.red;
                if(Input.touches[0].phase == TouchPhase.Ended) 
				{ 
                    gamesButton.color = Color.gray;
                    
				}
				
			}
			else
			{
                gamesButton.color = Color.gray;
			}
		}
	
	}
}
