/*
 * Wraps the Unity Social API, served by the Google Play Games plugin, for sign-in, score reporting
 * and achievements, and keeps the Android system bars hidden. Awake stores the static handle,
 * activates the plugin and applies immersive mode. Start then signs in the local user and copies
 * the result into PGNativeManager.inst.GameCenterLoginSuccess. The public result methods take
 * login, photo and score results and pass them on as PGEvents. Other classes reach the helper
 * through inst to report scores and achievements.
 */
using UnityEngine;
using System;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

public class PGGameCenterHelper : MonoBehaviour
{
	/// <summary>
	/// Static handle set in Awake; PGNativeManager and PGScoreScreen reach this helper through it.
	/// </summary>
	public static PGGameCenterHelper inst = null;
	
	private GameObject _g = null;
	private Transform _t = null;
	
	void Awake()
	{
		inst = this;
		
		_g = this.gameObject;
		_t = this.transform;
		
		// Activation has to come before the Authenticate call in Start, so that Social.localUser
		// is served by the plugin rather than Unity's default platform.
		initGooglePlay();
		ensureAndroidFullscreen();
	}
	
	void Start()
	{
		// Unity runs every active object's Awake before any Start, so by now PGNativeManager.inst,
		// which the sign-in callback writes to, has normally been set.
		GCauthenticateLocalPlayer();	
	}
	
	void OnDestroy()
	{
		_g = null;
		_t = null;
	}
	
	private void initGooglePlay()
	{
		GooglePlayGames.PlayGamesPlatform.Activate();
	}

	// callback for successfull login
	public void AuthenticationSuccess()
	{
		// Sets the shared login flag first, then requests the photo, then raises the event with
		// true.
		PGNativeManager.inst.GameCenterLoginSuccess = true;
		GCloadPlayerPhoto();
		PGEvents.FireGCAuthentication(true);
	}
	
	// callback for failed login
	public void AuthenticationFailed()
	{
		PGEvents.FireGCAuthentication(false);
	}
	
	// callback for successfully loaded player photo
	public void AvatarLoaded(string _imagePath)
	{
		// The path is kept in imagePath so later readers can get it without having handled the
		// event.
		imagePath = _imagePath;
		PGEvents.FireGCPlayerPhotoLoaded(_imagePath);
	}
	
	// callback for failed player photo load
	public void AvatarLoadFailed()
	{
	}
	
	public string imagePath;

	// callback for loaded score
	public void ScoreLoaded(string scores) {
		// Expects "score|||rank"-style text, e.g. "1200|||5" splits into ["1200", "5"]; empty
		// pieces are dropped, so "1200||||||5" gives the same result.
		string[] tmp = scores.Split(new string[] {"|||"}, StringSplitOptions.RemoveEmptyEntries);
		// Both pieces must exist and be integers; fewer than two pieces or non-numeric text makes
		// int.Parse or the index throw.
		PGEvents.FireGCPlayerScoreLoaded(int.Parse(tmp[0]), int.Parse(tmp[1]));
	}
		
	// callback for loaded score
	public void LeaderBoardScoreLoaded(string scores) {
	}
	
	#region methods for Android
	public void GCauthenticateLocalPlayer()
	{
        // Stores the result directly, false on a failed or cancelled sign-in; this path raises no
        // PGEvents.
        Social.localUser.Authenticate((bool s) => {
			PGNativeManager.inst.GameCenterLoginSuccess = s;
		});
	}
	
	public void GCloadPlayerPhoto() {
	}
	
	// report score to leaderboard
	public void GCreportScore(long score, string LeaderboardID)   {
		// The success flag is ignored, so a failed report is not noticed or retried.
		Social.ReportScore (score, LeaderboardID, success => { return; });
	}
	
	public void GCloadScore(string LeaderboardID) {
	}

	#endregion

	#region fullscreen stuff
	/*
		Forces mobile applications to come up in full screen mode
		by setting the immersive system UI flags through AndroidJavaClass.
	*/
	
	private void OnApplicationPause(bool isPaused) {
		// Runs only on resume (isPaused false), so the flags are set again after the app returns
		// from the background.
		if (!isPaused) {
			ensureAndroidFullscreen();
		}
	}
	
	private void ensureAndroidFullscreen() {
		// The JNI calls below only work on an Android device, so the editor and every other
		// platform return here.
		if (Application.isEditor) return;
		if (Application.platform != RuntimePlatform.Android) return;
		
		try {
			var releaseClass = new AndroidJavaClass("android.os.Build$VERSION");
			int sdkVersion = releaseClass.GetStatic<int>("SDK_INT");

			// The immersive-sticky flag exists from Android API level 19, so older devices keep
			// their default system UI.
			if (sdkVersion >= 19) {
				var viewClass = new AndroidJavaClass("android.view.View");
				var flagLayoutStable = viewClass.GetStatic<int>("SYSTEM_UI_FLAG_LAYOUT_STABLE");
				var flagLayoutHideNavigation = viewClass.GetStatic<int>("SYSTEM_UI_FLAG_LAYOUT_HIDE_NAVIGATION");
				var flagLayoutFullscreen = viewClass.GetStatic<int>("SYSTEM_UI_FLAG_LAYOUT_FULLSCREEN");
				var flagHideNavigation = viewClass.GetStatic<int>("SYSTEM_UI_FLAG_HIDE_NAVIGATION");
				var flagFullscreen = viewClass.GetStatic<int>("SYSTEM_UI_FLAG_FULLSCREEN");
				var flagImmersiveSticky = viewClass.GetStatic<int>("SYSTEM_UI_FLAG_IMMERSIVE_STICKY");
				
				var unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				var currentActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
				// The flags are applied to the activity's content view, found through
				// android.R.id.content.
				var currentView = currentActivity.Call<AndroidJavaObject>("findViewById", new AndroidJavaClass("android.R$id").GetStatic<int>("content"));


				// All six flags are ORed into one mask. Sticky immersive lets the bars reappear
				// briefly on a swipe and then hide again.
				currentView.Call("setSystemUiVisibility", flagLayoutStable | flagLayoutHideNavigation | flagLayoutFullscreen | flagHideNavigation | flagFullscreen | flagImmersiveSticky );
				}
			
		}
		catch(Exception ex) {
			// Any Java-side failure is logged and swallowed, so Awake and resume keep running.
			Debug.Log(ex);
		}
	}

	#endregion // fullscreen stuff

	public void AchievementController(int iScore) {
		// Nothing is unlocked outside normal mode or for scores of 10 and below.
		if(!PGEngine.inst.isNormalMode || iScore <= 10) return;

		// The checks are separate ifs, not else-ifs. A score of 2600 therefore reports
		// achievements 1, 2 and 3 in that order.
		if(iScore >= 1500) UnlockAchi1();
		if(iScore >= 2000) UnlockAchi2();
		if(iScore >= 2500) UnlockAchi3();
		if(iScore >= 3500) UnlockAchi4();
		if(iScore >= 4500) UnlockAchi5();
	}

	/// <summary>
	/// The IDs passed to Social.ReportProgress; changing one changes which achievement gets
	/// unlocked.
	/// </summary>
	public readonly string 
		Achievement1 = "CgkIp8matoQHEAIQAg", 
		Achievement2 = "CgkIp8matoQHEAIQAw", 
		Achievement3 = "CgkIp8matoQHEAIQBA",
		Achievement4 = "CgkIp8matoQHEAIQBQ",
		Achievement5 = "CgkIp8matoQHEAIQBg";
	
	void UnlockAchi1() {
		// Progress 100 marks the achievement fully complete; with a null callback the outcome is
		// not observed.
		Social.ReportProgress(Achievement1, 100f, null);
	}
	void UnlockAchi2() {
		Social.ReportProgress(Achievement2, 100f, null);
	}
	void UnlockAchi3() {
		Social.ReportProgress(Achievement3, 100.0, null);
	}
	void UnlockAchi4() {
		Social.ReportProgress(Achievement4, 100.0, null);
	}
	void UnlockAchi5() {
		Social.ReportProgress(Achievement5, 100.0, null);
	}
}
