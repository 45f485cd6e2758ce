using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The game's modes, screens and services, through the start's scenes.</summary>
public class GameTests : EngineTest
{
	[Fact]
	public void LoaderShowsProgressFadesAndOpensMain()
	{
		Application.LoadLevel("Loader");
		PGLoader loader = Engine.Objects.Select(go => go.GetComponent<PGLoader>()).First(l => l != null);
		// Run times add up. The progress bar is still hidden at 1.9 s and shown by 2.1 s. At 3.1 s
		// the logo is fading but the main engine does not exist yet. By 5.1 s the fade has ended,
		// the background is black, the main scene's engine exists and the loader is gone.
		Engine.Run(1.9f);
		Assert.False(loader.progGO.activeSelf);
		Engine.Run(0.2f);
		Assert.True(loader.progGO.activeSelf);
		Assert.StartsWith("Loading...   ", loader.tmProgress.text);
		Engine.Run(1f);
		Assert.True(loader.PolyLogo.color.a < 1f);
		Assert.Null(PGEngine.inst);
		Engine.Run(2f);
		Assert.Equal(0f, loader.PolyLogo.color.a);
		Assert.Equal(Color.black, loader.ParentSprite.backgroundColor);
		Assert.NotNull(PGEngine.inst);
		Assert.True(loader == null);
	}

	[Fact]
	public void FirstLaunchScreenAndTipsShowOnTheFirstLaunchOnly()
	{
		OpenMain();
		// PlayerPrefs are kept between the two OpenMain calls of this test, so the launch count
		// goes from 1 to 2, and only launch 1 shows the first screen.
		Assert.Equal(1, PolyAnalytics.inst.launch);
		Assert.True(ReferenceArray.inst.IlkEkran.activeSelf);
		PGGUIEngine.inst.Main_Play_Click();
		Assert.True(ReferenceArray.inst.NoktaMessage.activeSelf);
		Assert.False(ReferenceArray.inst.IlkEkran.activeSelf);

		OpenMain();
		Assert.Equal(2, PolyAnalytics.inst.launch);
		Assert.False(ReferenceArray.inst.IlkEkran.activeSelf);
		PGGUIEngine.inst.Main_Training_Click();
		Assert.False(ReferenceArray.inst.TrainMessage.activeSelf);
	}

	[Fact]
	public void HomePausesANormalGameAndContinueResumesIt()
	{
		OpenMain();
		StartNormalGame();
		PGGUIEngine.inst.HomeButton_Click();
		Assert.True(PGVars.inst.Menu.activeSelf);
		Assert.Equal(eGameState.Paused, PGEngine.inst.GameState);
		Engine.Run(5f);
		PGGUIEngine.inst.Main_Continue_Click();
		Assert.False(PGVars.inst.Menu.activeSelf);
		Assert.Equal(eGameState.Playing, PGEngine.inst.GameState);
		Engine.Run(1f);
		// The five paused seconds are not counted: the 90 s clock reads as if only the second
		// after continuing had passed.
		Assert.Equal("1:29", PGVars.inst.tmSure.text);

		PGGUIEngine.inst.Main_Options_Click();
		Assert.True(PGVars.inst.Options.activeSelf);
		PGGUIEngine.inst.InfoButton_Click();
		Assert.True(PGVars.inst.Info.activeSelf);
	}

	[Fact]
	public void NormalGameScoresTouchesAndEndsWithTheScoreScreen()
	{
		OpenMain();
		StartNormalGame();
		int first = PGEngine.inst.ActiveNotaID;
		Assert.Equal(PGVars.inst.Notalar[first - 1], PGVars.inst.NotaSprite.CurrentSprite.name);

		Touch(first);
		// With no time passed, a right touch scores 20. In AnswerBarDrainsAndItsBonusShrinks, a
		// touch made after the bonus has fallen to 0 scores 10.
		Assert.Equal(20, PGEngine.inst.iScore);
		Assert.Equal("20", PGVars.inst.tmScore.text);
		Assert.Equal(1f, PGVars.inst.correctScr.GetComponent<tk2dSprite>().color.a);
		Assert.NotEqual(first, PGEngine.inst.ActiveNotaID);
		Assert.Equal("+20", PGVars.inst.ContainerBonusScore.GetChild(0).GetComponent<PGScore>().tmScore.text);

		Touch(WrongNota());
		// A wrong touch takes 10, so the score falls from 20 to 10. That 10 is the value the score
		// screen and the report show after time runs out.
		Assert.Equal(10, PGEngine.inst.iScore);
		Assert.Equal(1f, PGVars.inst.wrongScr.GetComponent<tk2dSprite>().color.a);

		Engine.Run(90.1f);
		Assert.Equal("0:00", PGVars.inst.tmSure.text);
		Assert.True(PGVars.inst.TimesUpGO.activeSelf);
		Assert.False(PGEngine.inst.isPlaying);
		PGScoreScreen screen = PGScoreScreen.inst;
		Assert.True(screen.ScoreMain.activeSelf);
		Assert.Equal(new[] { "10", "1", "1", "Level 1", "10" },
			new[] { screen.tmScore.text, screen.tmCorrect.text, screen.tmWrong.text, screen.tmLevel.text, screen.tmHighScore.text });
		Assert.Contains("report score 10 to CgkIp8matoQHEAIQAA", Printed);
	}

	[Fact]
	public void PlayStopDuringAGameStopsItAndReportsTheScore()
	{
		OpenMain();
		StartNormalGame();
		PGGUIEngine.inst.PlayStop_Click();
		Assert.False(PGEngine.inst.isPlaying);
		Assert.False(PGVars.inst.TimesUpGO.activeSelf);
		Assert.True(PGScoreScreen.inst.ScoreMain.activeSelf);
		// Nothing was touched, yet 10 is reported: as
		// ScoresAreReportedInNormalModeOnlyAndAtLeastTen shows, lower scores are reported as 10.
		Assert.Contains("report score 10 to", Printed);
		// Six is the marker count of level 1, as EachLevelShowsItsMarkers lists.
		Assert.Equal(6, ReferenceArray.inst.Noktalar.Count(n => n.activeSelf));
	}

	[Fact]
	public void TrainingCountsDownAndMarksTheNoteToTouch()
	{
		OpenMain();
		PGGUIEngine.inst.Main_Training_Click();
		PGGUIEngine.inst.PlayStop_Click();
		Assert.Equal("3", PGVars.inst.PreCountTextMesh.text);
		// The count starts at "3". Play begins only once 3 s have passed, so 2.9 s is not enough
		// and 0.1 s more is.
		Engine.Run(2.9f);
		Assert.False(PGEngine.inst.isPlaying);
		Engine.Run(0.1f);
		Assert.True(PGEngine.inst.isPlaying);
		Assert.False(PGVars.inst.PreCountGO.activeSelf);

		PGEngine.inst.ActiveNotaID = 5;
		// The note is set directly, so one frame must pass before the training marker follows it
		// to x = 5.
		Engine.Frame();
		Assert.True(PGVars.inst.TrainingGO.gameObject.activeSelf);
		Assert.Equal(5f, PGVars.inst.TrainingGO.position.x);
		Touch(5);
		Assert.Equal(1, PGEngine.inst.CountCorrect);
		// In training, a right touch counts as correct but adds nothing to the score.
		Assert.Equal(0, PGEngine.inst.iScore);
		Assert.NotEqual(5, PGEngine.inst.ActiveNotaID);
	}

	[Fact]
	public void FreeStylePlaysAndShowsTheTouchedNoteWhichFades()
	{
		OpenMain();
		PGGUIEngine.inst.Main_FreeStyle_Click();
		Touch(7);
		Assert.Contains("[audio] Nota7", Printed);
		tk2dSprite shown = PGVars.inst.NotaSpriteFreeStyle;
		Assert.Equal("Nota7", shown.CurrentSprite.name);
		Assert.Equal(1f, shown.color.a);
		// The touched note's sprite starts opaque and has faded out completely after 1.1 s.
		Engine.Run(1.1f);
		Assert.Equal(0f, shown.color.a);
	}

	[Fact]
	public void LevelUpAndDownStayWithinTheLevels()
	{
		OpenMain();
		PGGUIEngine.inst.LevelDown_Click();
		Assert.Equal(1, PGEngine.inst.LevelID);
		PGGUIEngine.inst.LevelUp_Click();
		Assert.Equal(2, PGEngine.inst.LevelID);
		Assert.Equal("Level 2", PGVars.inst.tmLevel.text);
		// The level stays within 1..8: LevelDown at 1 keeps 1, and ten LevelUp clicks from 2 stop
		// at 8.
		for (int i = 0; i < 10; i++) PGGUIEngine.inst.LevelUp_Click();
		Assert.Equal(8, PGEngine.inst.LevelID);
	}

	[Theory]
	[InlineData(1, 6)]
	[InlineData(2, 10)]
	[InlineData(3, 12)]
	[InlineData(4, 16)]
	[InlineData(5, 20)]
	[InlineData(6, 22)]
	[InlineData(7, 28)]
	[InlineData(8, Scenes.NotaCount)]
	public void EachLevelShowsItsMarkers(int level, int markers)
	{
		OpenMain();
		// LevelChange takes a zero-based index, so level 1 is passed as 0.
		PGEngine.inst.LevelChange(level - 1);
		Assert.Equal(markers, ReferenceArray.inst.Noktalar.Count(n => n.activeSelf));
		// The first markers in array order must be the active ones, not just any markers of that
		// count.
		Assert.True(ReferenceArray.inst.Noktalar.Take(markers).All(n => n.activeSelf));
	}

	[Fact]
	public void BeatenHighScoreIsKeptAndRatingOpensTheStorePage()
	{
		OpenMain();
		PGGUIEngine.inst.UpdateHighScore(120);
		// The beaten high score is saved under "hs" and read back on the next launch.
		Assert.Equal(120, PlayerPrefs.GetInt("hs"));
		Assert.True(ReferenceArray.inst.OkMain.activeSelf);
		OpenMain();
		Assert.Equal(120, PGGUIEngine.inst.highScore);

		Assert.False(ReferenceArray.inst.isRated());
		ReferenceArray.inst.RateApp();
		// Rating is stored under "RateAppVer_1", which isRated reads. RateApp also prints the
		// store page opening.
		Assert.Equal(1, PlayerPrefs.GetInt("RateAppVer_1"));
		Assert.True(ReferenceArray.inst.isRated());
		Assert.Contains("[browser] open https://play.google.com/store/apps/details?id=", Printed);
	}

	[Fact]
	public void RatingPromptShowsOnTheThirdCycleFromTheSecondLaunchUntilRated()
	{
		OpenMain();
		PGGUIEngine.inst.UpdateHighScore(10);
		PGGUIEngine.inst.UpdateHighScore(20);
		Assert.False(ReferenceArray.inst.RateMessage.activeSelf);

		OpenMain();
		PGGUIEngine.inst.UpdateHighScore(30);
		Assert.False(ReferenceArray.inst.RateMessage.activeSelf);
		PGGUIEngine.inst.UpdateHighScore(40);
		// The prompt first appears on launch 2, at that launch's second score update and the
		// fourth of the test. Two more updates bring RateCycle to 2. After rating, further updates
		// leave the prompt hidden.
		Assert.True(ReferenceArray.inst.RateMessage.activeSelf);
		PGGUIEngine.inst.UpdateHighScore(50);
		PGGUIEngine.inst.UpdateHighScore(60);
		Assert.Equal(2, PGGUIEngine.inst.RateCycle);

		ReferenceArray.inst.RateApp();
		PGGUIEngine.inst.UpdateHighScore(70);
		PGGUIEngine.inst.UpdateHighScore(80);
		Assert.False(ReferenceArray.inst.RateMessage.activeSelf);
	}

	[Fact]
	public void SettingsAreKeptAndTurnTheFretboard()
	{
		OpenMain();
		Assert.Equal("Left Handed", PGVars.inst.Settings_DirectionText.text);
		PGGUIEngine.inst.Settings_Direction_Click();
		Assert.Equal(0, PlayerPrefs.GetInt("HandPos", -1));
		Assert.Equal("Right Handed", PGVars.inst.Settings_DirectionText.text);
		// The fretboard turn ends within 0.6 s, at (0, 0, 180) for the right-handed setting.
		Engine.Run(0.6f);
		Assert.Equal(new Vector3(0, 0, 180), PGVars.inst.GuitarFred.eulerAngles);
		PGGUIEngine.inst.Settings_SocialLeaderBoard_Click();
		Assert.Equal("Play Services Off", PGVars.inst.Settings_GameCenterText.text);

		OpenMain();
		Assert.Equal(eGuitarDirection.RightHanded, PGSettingsManager.inst.Settings_Direction);
		// Both the hand and the social toggle are kept in PlayerPrefs and come back on the next
		// launch.
		Assert.False(PGSettingsManager.inst.isSocialEnabled);
	}

	[Theory]
	[InlineData(1, 0, 0, -180, 180)]
	[InlineData(1, 1, 0, 0, 0)]
	[InlineData(0, 1, 0, 180, 0)]
	[InlineData(0, 0, 0, 0, 180)]
	public void EachHandAndRotationPairHasItsAngle(int hand, int rotation, float x, float y, float z)
	{
		PlayerPrefs.SetInt("HandPos", hand);
		PlayerPrefs.SetInt("Direction", rotation);
		OpenMain();
		// A stray start angle ensures the checked angle comes from LoadSettings' turn and not from
		// an earlier one.
		PGVars.inst.GuitarFred.eulerAngles = new Vector3(5, 5, 5);
		PGSettingsManager.inst.LoadSettings();
		Engine.Run(0.55f);
		Assert.Equal(new Vector3(x, y, z), PGVars.inst.GuitarFred.eulerAngles);
	}

	[Fact]
	public void PlayGamesSignsInReportsAndRaisesItsEvents()
	{
		bool? signedIn = null;
		int score = 0, rank = 0;
		string photo = null;
		System.Action<bool> onAuth = s => signedIn = s;
		System.Action<int, int> onScore = (s, r) => { score = s; rank = r; };
		System.Action<string> onPhoto = p => photo = p;
		PGEvents.GCAuthentication += onAuth;
		PGEvents.GCPlayerScoreLoaded += onScore;
		PGEvents.GCPlayerPhotoLoaded += onPhoto;
		try
		{
			OpenMain();
			Assert.Contains("[play games] activated", Printed);
			Assert.Contains("sign in: not signed in", Printed);
			Assert.False(PGNativeManager.inst.GameCenterLoginSuccess);

			PGGUIEngine.inst.ShowLeaderBoard();
			Assert.Contains("show leaderboard CgkIp8matoQHEAIQAA", Printed);
			PGGUIEngine.inst.ShowAchievement();
			Assert.Contains("show achievements", Printed);

			PGGameCenterHelper.inst.AuthenticationFailed();
			Assert.False(signedIn);
			PGGameCenterHelper.inst.AuthenticationSuccess();
			Assert.True(signedIn);
			Assert.True(PGNativeManager.inst.GameCenterLoginSuccess);
			PGGameCenterHelper.inst.AvatarLoaded("/tmp/me.png");
			Assert.Equal("/tmp/me.png", photo);
			// Score and rank arrive in one string, joined by "|||": here they are 1200 and 7.
			PGGameCenterHelper.inst.ScoreLoaded("1200|||7");
			Assert.Equal((1200, 7), (score, rank));
		}
		finally
		{
			PGEvents.GCAuthentication -= onAuth;
			PGEvents.GCPlayerScoreLoaded -= onScore;
			PGEvents.GCPlayerPhotoLoaded -= onPhoto;
		}
	}

	[Fact]
	public void ScoresAreReportedInNormalModeOnlyAndAtLeastTen()
	{
		OpenMain();
		PGNativeManager.inst.SubmitScore(3);
		// A score of 3 is reported as 10.
		Assert.Contains("report score 10 to", Printed);
		PGGUIEngine.inst.Main_FreeStyle_Click();
		PGNativeManager.inst.SubmitScore(300);
		// In free style, nothing is reported.
		Assert.DoesNotContain("report score 300", Printed);
	}

	[Fact]
	public void AchievementsUnlockAtTheirThresholds()
	{
		OpenMain();
		PGGameCenterHelper helper = PGGameCenterHelper.inst;
		helper.AchievementController(3499);
		// 3499 unlocks Achievement3 but not Achievement4.
		Assert.Contains("achievement " + helper.Achievement3, Printed);
		Assert.DoesNotContain("achievement " + helper.Achievement4, Printed);
		helper.AchievementController(4500);
		Assert.Contains("achievement " + helper.Achievement5 + " at 100%", Printed);

		PGGUIEngine.inst.Main_Training_Click();
		helper.AchievementController(1500);
		// Split gives one piece more than there are matches, so the whole test printed eight
		// achievement reports, the training call included.
		Assert.Equal(8, Printed.Split("report achievement").Length - 1);
	}

	[Fact]
	public void ScoreLoadedNeedsTwoParts()
	{
		OpenMain();
		// With nothing after the separator, ScoreLoaded throws IndexOutOfRangeException instead of
		// ignoring the string.
		Assert.Throws<System.IndexOutOfRangeException>(() => PGGameCenterHelper.inst.ScoreLoaded("1200|||"));
	}

	[Fact]
	public void ScoreColourFollowsItsBands()
	{
		OpenMain();
		PGVars vars = PGVars.inst;
		Color[] bands = new[] { -1, 0, 199, 200, 299, 300 }.Select(score => {
			PGGUIEngine.inst.UpdateScoreTextColor(score);
			return vars.tmScore.color;
		}).ToArray();
		// The bounds belong to the upper band: 0 is under 200, 200 is under 300, and 300 is over
		// 300.
		Assert.Equal(new[] { vars.ScoreColor_Under0, vars.ScoreColor_Under200, vars.ScoreColor_Under200, vars.ScoreColor_Under300,
			vars.ScoreColor_Under300, vars.ScoreColor_Over300 }, bands);
	}

	[Fact]
	public void CountdownTurnsRedAtTenSecondsAndSkipsPausedTime()
	{
		OpenMain();
		StartNormalGame();
		Engine.Run(20f);
		timer.inst.PauseTimer();
		Engine.Run(10f);
		timer.inst.ResumeTimer();
		Engine.Run(59.9f);
		// Only running time counts: 20 + 59.9 = 79.9 s of 90 leave 10.1 s, shown rounded up as
		// 0:11. One more second leaves 9.1 s, shown as 0:10 and in red.
		Assert.Equal("0:11", PGVars.inst.tmSure.text);
		Assert.Equal(Color.white, PGVars.inst.tmSure.color);
		Engine.Run(1f);
		Assert.Equal("0:10", PGVars.inst.tmSure.text);
		Assert.Equal(Color.red, PGVars.inst.tmSure.color);
		Engine.Run(10f);
		Assert.Equal("0:00", PGVars.inst.tmSure.text);
		Assert.False(PGEngine.inst.isPlaying);
	}

	[Fact]
	public void AnswerBarDrainsAndItsBonusShrinks()
	{
		OpenMain();
		StartNormalGame();
		Engine.Run(0.9f);
		Assert.Equal(6, PGProgressBar.inst.GetBonus());
		// The bar's width at 0.9 s is compared to within 0.1.
		Assert.Equal(5f + 5.5f * 35.5f, PGVars.inst.ProgressBar.dimensions.x, 0.1f);
		Engine.Run(1.2f);
		// By 2.1 s the bar is gone and the bonus is 0, so the touch below scores only 10 and
		// brings the bar back.
		Assert.False(PGVars.inst.ProgressBar.gameObject.activeSelf);
		Assert.Equal(0, PGProgressBar.inst.GetBonus());
		Touch(PGEngine.inst.ActiveNotaID);
		Assert.Equal(10, PGEngine.inst.iScore);
		Assert.True(PGVars.inst.ProgressBar.gameObject.activeSelf);
	}

	[Fact]
	public void WrongTouchesCanTakeTheScoreBelowZero()
	{
		OpenMain();
		StartNormalGame();
		Touch(WrongNota());
		Assert.Equal(-10, PGEngine.inst.iScore);
		Assert.Equal(PGVars.inst.ScoreColor_Under0, PGVars.inst.tmScore.color);
		// A negative bonus is shown without a plus sign. Its popup is removed within 1.1 s.
		Assert.Equal("-10", PGVars.inst.ContainerBonusScore.GetChild(0).GetComponent<PGScore>().tmScore.text);
		Engine.Run(1.1f);
		Assert.Equal(0, PGVars.inst.ContainerBonusScore.childCount);
	}

	[Fact]
	public void NoteBeforeAMarkedNoteCountsAsRight()
	{
		OpenMain();
		StartNormalGame();
		PGEngine.inst.ActiveNotaID = 16;
		Touch(15);
		Assert.Equal(1, PGEngine.inst.CountCorrect);
		PGEngine.inst.ActiveNotaID = 28;
		Touch(27);
		// Touching 15 while 16 is marked counts as right, but touching 27 while 28 is marked
		// counts as wrong, so this holds only for some notes.
		Assert.Equal(1, PGEngine.inst.CountWrong);
	}

	[Fact]
	public void OverlayShowsStatusIgnoresItWhenClosedAndTimesOutOnce()
	{
		OpenMain();
		PGOverlayManager overlay = PGOverlayManager.inst;
		overlay.ShowOverlay(true, 1f);
		Assert.True(overlay.OverlayParent.activeSelf);
		Assert.True(overlay.LoadingSprite.activeSelf);
		Engine.Run(0.9f);
		Assert.False(overlay.tmStatus.gameObject.activeSelf);
		Engine.Run(0.14f);
		// With a 1 s timeout, the status is still hidden at 0.9 s. By 1.04 s it shows the timeout
		// text and the continue button.
		Assert.Equal("Your request has timed out.\nPlease try again.", overlay.tmStatus.text);
		Assert.True(overlay.ContinueButton.activeSelf);
		overlay.tmStatus.text = "shown once";
		Engine.Run(2f);
		// The changed text survives 2 s more, so the timeout fires only once.
		Assert.Equal("shown once", overlay.tmStatus.text);
		overlay.UpdateStatus("Signing in", false);
		Assert.False(overlay.ContinueButton.activeSelf);

		overlay.HideOverlay();
		overlay.UpdateStatus("late", true);
		// After HideOverlay, status updates are ignored.
		Assert.Equal("Signing in", overlay.tmStatus.text);
	}

	[Fact]
	public void GameStartAndEndReachTheirSubscribers()
	{
		var seen = new System.Collections.Generic.List<string>();
		System.Action<eGameMode> onStart = mode => seen.Add("start " + mode);
		System.Action<eGameMode, int, bool> onEnd = (mode, score, shown) => seen.Add("end " + mode + " " + score + " " + shown);
		PGEvents.OnGameStart += onStart;
		PGEvents.OnGameEnd += onEnd;
		try
		{
			OpenMain();
			StartNormalGame();
			Touch(WrongNota());
			PGGUIEngine.inst.Main_FreeStyle_Click();
			// Leaving for free style ends the normal game with score -10 and shown False. Free
			// style raises no start of its own, so exactly two entries are seen.
			Assert.Equal(new[] { "start Normal", "end Normal -10 False" }, seen);
		}
		finally
		{
			PGEvents.OnGameStart -= onStart;
			PGEvents.OnGameEnd -= onEnd;
		}
	}
}
