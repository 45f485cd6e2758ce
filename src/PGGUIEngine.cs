/*
 * A scene MonoBehaviour drives the game's UI. Awake registers it as the static instance,
 * subscribes to score changes from PGEngine.inst and loads the stored high score. PGEngine.inst
 * must already exist when Awake runs. Button handlers forward to PGEngine and PGSettingsManager or
 * toggle panels held by PGVars and ReferenceArray. UpdateHighScore saves new records under the
 * same "hs" key and decides when to show the rating prompt.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Totoro Mode uygulamasında UI kontrolü PGGUIEngine.cs tarafında yapılmaktadır.
/// </summary>
public class PGGUIEngine : MonoBehaviour {

    public static PGGUIEngine inst = null;
  
    void Awake() {
		PGGUIEngine.inst = this;
		// Throws if PGEngine's instance has not been assigned yet, so the engine must wake first.
		PGEngine.inst.OnScoreChanged += OnScoreChanged;
        highScore = PlayerPrefs.GetInt("hs", 0);
    }
	
    void OnScoreChanged(int score) {
        PGVars.inst.tmScore.text = score.ToString();
        UpdateScoreTextColor(score);
    }
    
    /// <summary>
    /// Bands are checked in order with strict bounds: -5 gives Under0, 199 gives Under200, 250
    /// gives Under300, and 300 or more gives Over300.
    /// </summary>
    public void UpdateScoreTextColor(int score) {
        if (score < 0) { /* score 0 dan kucukse */
            PGVars.inst.tmScore.color = PGVars.inst.ScoreColor_Under0;
        } else if (score < 200) { /* ilk 200e */
            PGVars.inst.tmScore.color = PGVars.inst.ScoreColor_Under200;
        } else if (score < 300) { /* ilk 300 e */
            PGVars.inst.tmScore.color = PGVars.inst.ScoreColor_Under300;
        } else {
            PGVars.inst.tmScore.color = PGVars.inst.ScoreColor_Over300;
        }
    }
	
    public void LevelUp_Click() {
        PGEngine.inst.LevelChange(1);
    }
    public void LevelDown_Click() {
        PGEngine.inst.LevelChange(-1);
    }

   
    public void PlayStop_Click()
    {
     ReferenceArray.inst.Kaldir();
        // The same button toggles play. A running game is stopped; otherwise Training goes through
        // the pre-count first, while other modes start immediately.
        if (PGEngine.inst.isPlaying)
        { // durdur
            PGEngine.inst.StopGame(false, true, true);
            ReferenceArray.inst.NoktaChange();

        }
        else { // baslat
            // geri say modunu baslat
            if (PGEngine.inst.GameMode == eGameMode.Training) { PGEngine.inst.StartPreCount(); }
            else { PGEngine.inst.StartGame(); }

		    // skor ekranini kapat
            if (PGScoreScreen.inst != null) {
	            PGScoreScreen.inst.Hide();
	        }
        }

    }

    public void HomeButton_Click() {
        ReferenceArray.inst.RateMessage.SetActive(false);
        // Pausing happens only while a normal-mode game is running, but the menu panels below open
        // in every case.
        if (PGEngine.inst.isPlaying && PGEngine.inst.isNormalMode) {
            timer.inst.PauseTimer();
            PGEngine.inst.GameState = eGameState.Paused;
        } 
	 
     
            PGVars.inst.MainMenuContinue.SetActive(true);
            PGVars.inst.Menu.SetActive(true);
	        PGVars.inst.SocialMain.SetActive(true);
            PGVars.inst.Options.SetActive(false);
            PGVars.inst.Info.SetActive(false);
        
        
    }
    public void InfoButton_Click() {
        PGVars.inst.Info.SetActive(true);
        PGVars.inst.Menu.SetActive(false);
        PGVars.inst.SocialMain.SetActive(false);
    }
    public void Settings_Direction_Click() {
        PGSettingsManager.inst.Settings_Direction_Click();
    }
    public void Settings_Rotation_Click() {
        PGSettingsManager.inst.Settings_Rotation_Click();
    }
	
	
    public void Settings_RemoveAds_Click() {
        
    }
	
    public void Settings_SocialLeaderBoard_Click() {
        
        PGSettingsManager.inst.Settings_Social_Click();
    }
    public void Settings_RestorePurchase_Click() {
        
    }

    public void Main_Continue_Click() {
		PGVars.inst.Menu.SetActive(false);
        PGVars.inst.SocialMain.SetActive(false);
        // The game resumes only if the timer was paused, so opening and closing the menu outside
        // play just hides the panels.
        if (timer.inst.Paused) {
            timer.inst.ResumeTimer();
			PGEngine.inst.GameState = eGameState.Playing;
			
		}
    }

    public void Main_Training_Click() {
        PGEngine.inst.SetGameMode(eGameMode.Training);
        ReferenceArray.inst.Kaldir();
        ReferenceArray.inst.IlkEkran.SetActive(false);
        // The training hint appears only when launch is at most 1, and TrainMess keeps it from
        // reappearing once it has been shown.
        if (PolyAnalytics.inst.launch <= 1 && !ReferenceArray.inst.TrainMess)
        {
            ReferenceArray.inst.TrainMessage.SetActive(true);
            ReferenceArray.inst.TrainMess = true;
        }
    }
    public void Main_Play_Click() {
        ReferenceArray.inst.IlkEkran.SetActive(false);
        PGEngine.inst.SetGameMode(eGameMode.Normal);
        // Same one-time rule as training, tracked separately by NoktaMess.
        if (PolyAnalytics.inst.launch <= 1 && !ReferenceArray.inst.NoktaMess)
        {
            ReferenceArray.inst.NoktaMessage.SetActive(true);
            ReferenceArray.inst.NoktaMess = true;
        }
    }
    public void Main_FreeStyle_Click() {
        PGEngine.inst.SetGameMode(eGameMode.FreeStyle);
        ReferenceArray.inst.Kaldir();
    }
    public void Main_Options_Click() {
        PGVars.inst.Options.SetActive(true);
        PGVars.inst.Menu.SetActive(false);
        PGVars.inst.SocialMain.SetActive(false);
    }
    public void ShowThumbsUp(bool value) {
    }
    public void ShowThumbsDown(bool value) {
    }

    public void ShowWrongIcon() {
        PGVars.inst.WrongAudioSource.Play();
        PGVars.inst.wrongScr.ResetAlphaValue();
    }
    public void ShowCorrectIcon() {
        PGVars.inst.correctScr.ResetAlphaValue();
    }


    public void ShowTopMenu(bool val) {
        PGVars.inst.TopMenuContainer.SetActive(val);
    }

    public void ShowLeaderBoard() {
        ReferenceArray.inst.RateMessage.SetActive(false);
        ReferenceArray.inst.OkMain.SetActive(false);
        // Opens the Google Play Games leaderboard UI for a fixed leaderboard id.
        GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI("CgkIp8matoQHEAIQAA");
    }

    public void ShowAchievement() {
        ReferenceArray.inst.RateMessage.SetActive(false);
        Social.ShowAchievementsUI();
    }

    public  int highScore;
    /// <summary>
    /// Cycles through 1, 2 and 3, so the rating prompt can appear on calls 2, 5, 8 and so on.
    /// </summary>
    public int RateCycle = 1;

    public void UpdateHighScore(int score) {
        // The counter advances on every call, even when no new record is set.
        RateCycle++;
        if (RateCycle == 4)
        {
            RateCycle = 1;
        }
        // Only a strictly higher score counts, so a tie is not saved. A new record is stored right
        // away and read back by Awake on the next load.
        if (score > highScore) {
            highScore = score;
            PlayerPrefs.SetInt("hs", score);
            ReferenceArray.inst.OkMain.SetActive(true);
            // The prompt needs all three conditions: not yet rated, at least two launches, and the
            // third step of the cycle.
            if (!ReferenceArray.inst.isRated() && PolyAnalytics.inst.launch >= 2 && RateCycle == 3)
            { // en az 2 kez acilirsa sorar
               
                ReferenceArray.inst.RateMessage.SetActive(true);
            }
        }
}
    
} // sinif
