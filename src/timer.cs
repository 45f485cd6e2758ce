/*
 * Counts down from CountDownSeconds (90 after each reset) and writes the remaining time as m:ss
 * into PGVars.tmSure. StartTimer and StopTimer both call Reset and differ only in the aktif flag
 * they leave. PauseTimer and ResumeTimer add the paused span to PauseDiff, which is added back
 * onto the remaining time. Update counts only while aktif and the engine is playing in normal
 * mode, not training. Reaching 0:00 stops the game and submits the score.
 */
using DG.Tweening;
using UnityEngine;

public class timer : MonoBehaviour
{
    /// <summary>
    /// Single instance, set in Awake and used by TouchEvent through timer.inst.
    /// </summary>
    public static timer inst = null;
    private void Awake()
    {
        inst = this;
    }

    private float startTime;
    private float restSeconds;
    public int roundedRestSeconds;
    private float displaySeconds;
    private float displayMinutes;
    private float Timeleft;
    public string timetext;
    public int CountDownSeconds = 90;
    public bool submitgor;
    public bool aktif;
    public bool submit;
    
    private float PauseSec, PauseDiff;
    public bool Paused;
    public void PauseTimer()
    {
        aktif = false;
        Paused = true;
        PauseSec = Time.time;
    }
    public void ResumeTimer()
    {
        aktif = true;
        Paused = false;
        // Adds the time since PauseTimer; several pauses sum until Reset clears it.
        PauseDiff += Time.time - PauseSec;
    }
    public void Reset()
    {
        Paused = false;
        PauseDiff = 0;
        startTime = Time.time;
        CountDownSeconds = 90;
        roundedRestSeconds = 0;
        PGVars.inst.tmSure.text = "1:30";
    }
    public void StartTimer()
    {
        Reset();
        aktif = true;
    }
    public void StopTimer()
    {
        Reset();
        aktif = false;
    }
    private void Update()
    {
        if (aktif && PGEngine.inst.isPlaying && PGEngine.inst.isNormalMode)
        {
            if(PGEngine.inst.TrainingMode)
            {
                return;
            }
            Timeleft = Time.time - startTime;

            // Example: start at 10 s, 5 s paused, now 40 s: 90 - 30 + 5 = 65 remaining, shown as
            // 1:05.
            restSeconds = CountDownSeconds - Timeleft + PauseDiff;

            // Rounding up shows 0.3 s left as 0:01, so 0:00 appears only once time has run out.
            roundedRestSeconds = Mathf.CeilToInt(restSeconds);

            if (roundedRestSeconds >= 0)
            {
                displaySeconds = roundedRestSeconds % 60;
                displayMinutes = (roundedRestSeconds / 60) % 60;

                timetext = displayMinutes.ToString() + ":";

                // Pads one-digit seconds, so 5 becomes "1:05".
                if (displaySeconds > 9)
                {
                    timetext = timetext + displaySeconds.ToString();
                }
                else
                {
                    timetext = timetext + "0" + displaySeconds.ToString();
                }

                // The colour switches on exact text, so red begins at 0:10 and white returns at
                // 1:30.
                if (timetext == "0:10")
                {
                    PGVars.inst.tmSure.color = new Color(1, 0, 0, 1);
                }

                if (timetext == "1:30")
                {
                    PGVars.inst.tmSure.color = new Color(1, 1, 1, 1);
                }

                if (timetext == "0:00")
                {
                    aktif = false;
                    PGEngine.inst.StopGame(true, true,false);
                    PGNativeManager.inst.SubmitScore(PGEngine.inst.iScore);
                    PGGameCenterHelper.inst.AchievementController(PGEngine.inst.iScore);
                }
                PGVars.inst.tmSure.text = timetext;
            }
        }
    }
}
