using UnityEngine;

/// <summary>
/// Counts the app's launches. inst is set in Awake; launch is 1 on the very first launch, and the
/// count is kept in PlayerPrefs between runs.
/// </summary>
public class PolyAnalytics : MonoBehaviour {

	public static PolyAnalytics inst = null;

	/// <summary>
	/// The app's version number; keys such as "RateAppVer_N" are built from it.
	/// </summary>
	public int AppVer = 1;

	public int launch;

	void Awake() {
		inst = this;

		launch = PlayerPrefs.GetInt("launch", 0) + 1;
		PlayerPrefs.SetInt("launch", launch);
	}

	void OnDestroy()
	{
		inst = null;
	}
}
