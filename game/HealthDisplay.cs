/*
 * Runs the in-game HUD and the end of the round. Each frame it sizes and tints the health bars of
 * the player and the chased jet, and FixedUpdate keeps the jet's bar over the jet on screen. When
 * either health reaches zero, time slows to 0.1 and the Next Level, Replay and Main Menu buttons
 * appear. A win also flashes the victory text and unlocks the next level in PlayerPrefs.
 * displayRestart makes the end-of-round handling run once and gates the buttons.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class HealthDisplay : MonoBehaviour
{
    public GUIText victory;

    private bool displayRestart;

    public GUISkin s1;

    private bool recordLeaderBoard;

    public GUITexture healthBarPlayer;

    public GUITexture healthBarChasedJet;

    public ChasedPlaneAI chasedJet;

    public Transform chasedJetPos;

    public PlayerPlaneControl player;

    public Score score;

    public virtual void Start()
    {
        displayRestart = false;
        Time.timeScale = 1f;
        // The banner from the ad adapter is removed 15 seconds after the scene starts.
        Invoke("DestroyAd", 15f);
    }

    public virtual void DestroyAd()
    {
        AdMobMyAndroidAdapter.Instance().destroyBanner();
    }

    public virtual void FixedUpdate()
    {
        if (chasedJetPos)
        {
            // Centres the bar horizontally on the jet's screen point and places it 10 pixels above
            // that point.
            var x = Camera.main.WorldToScreenPoint(chasedJetPos.position).x - (healthBarChasedJet.pixelInset.width / 2);
            var pixelInset = healthBarChasedJet.pixelInset;
            pixelInset.x = x;
            healthBarChasedJet.pixelInset = pixelInset;
            var y = Camera.main.WorldToScreenPoint(chasedJetPos.position).y + 10;
            pixelInset = healthBarChasedJet.pixelInset;
            pixelInset.y = y;
            healthBarChasedJet.pixelInset = pixelInset;
        }
    }

    public virtual void Update()
    {
        if (!displayRestart)
        {
            if (player.health <= 0)
            {
                AdMobMyAndroidAdapter.Instance().DisplayCampaign();
                recordLeaderBoard = true;
                displayRestart = true;
                Time.timeScale = 0.1f;
            }
            else
            {
                // Green and blue scale with health / 1000, leaving the bar redder as health falls,
                // and the width is health / 5, so 500 health gives a 100-pixel bar.
                healthBarPlayer.color = new Color(healthBarPlayer.color.r, player.health / 1000f, player.health / 1000f, healthBarPlayer.color.a);
                var width = player.health / 5;
                var pixelInset = healthBarPlayer.pixelInset;
                pixelInset.width = width;
                healthBarPlayer.pixelInset = pixelInset;
                // The jet's bar scales its colours by health / 100 and is one pixel wide per point
                // of health, so 50 health gives a 50-pixel bar at half green and blue.
                healthBarChasedJet.color = new Color(healthBarChasedJet.color.r, chasedJet.health / 100f, chasedJet.health / 100f, healthBarChasedJet.color.a);
                var chasedJetInset = healthBarChasedJet.pixelInset;
                chasedJetInset.width = chasedJet.health;
                healthBarChasedJet.pixelInset = chasedJetInset;
            }
            // On a win this object is moved far along x, and the victory text is hidden after one
            // second.
            if (chasedJet.health <= 0)
            {
                AdMobMyAndroidAdapter.Instance().DisplayCampaign();
                victory.enabled = true;
                var position = transform.position;
                position.x = 1e3f;
                transform.position = position;
                Invoke("DisableVictoryText", 1);
                recordLeaderBoard = true;
                // A win at level L unlocks level L+1, never past 7; a level beaten before unlocks none.
                if (PlayerPrefs.GetInt("_unlocked_levels") <= Application.loadedLevel && Application.loadedLevel < 7)
                    PlayerPrefs.SetInt("_unlocked_levels", Application.loadedLevel + 1);
                displayRestart = true;
                // The 0.1 slow motion also stops EnemyGenerator spawns, which need a timeScale of
                // 1.
                Time.timeScale = 0.1f;
            }
        }
    }

    public virtual void DisableVictoryText()
    {
        victory.enabled = false;
    }

    public virtual void OnGUI()
    {
        GUI.skin = s1;
        // Buttons appear only after the round ends and the victory text is hidden; Invoke counts
        // scaled time, so at 0.1 its one-second delay lasts about ten real seconds.
        if (!victory.enabled && displayRestart)
        {
            // Buttons are each a sixth of the screen height, starting a quarter of the way down:
            // at 1080 pixels they begin at 270, 450 and 630. Next Level needs a living player and
            // a scene below 9.
            if ((Application.loadedLevel < 9) && (player.health > 0) && GUI.Button(new Rect(Screen.width / 4, Screen.height / 4, Screen.width / 2, Screen.height / 6), "Next Level"))
            {
                NextLevel();
            }
            if (GUI.Button(new Rect(Screen.width / 4, (Screen.height / 4) + (Screen.height / 6), Screen.width / 2, Screen.height / 6), "Replay"))
            {
                // Replay reloads the current scene by name.
                Application.LoadLevel(Application.loadedLevelName);
            }
            if (GUI.Button(new Rect(Screen.width / 4, (Screen.height / 4) + ((Screen.height / 6) * 2), Screen.width / 2, Screen.height / 6), "Main Menu"))
            {
                Application.LoadLevel(0);
            }
        }
    }

    public virtual void NextLevel()
    {
        // Stores the score under "score_level0" plus the scene index, for example "score_level03"
        // for scene 3.
        PlayerPrefs.SetInt("score_level0" + Application.loadedLevel.ToString(), Score.score);
        if (Application.loadedLevel < 9)
        {
            Application.LoadLevel(Application.loadedLevel + 1);
        }
    }

    public virtual void Main()
    {
    }
}
