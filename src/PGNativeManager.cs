/*
 * Holds the social sign-in flag and routes score submission and re-authentication to
 * PGGameCenterHelper.inst. It also builds an avatar sprite from a texture. The static inst is set
 * in Awake and cleared in OnDestroy.
 */
using UnityEngine;
using System.Security.Cryptography;

using UnityEngine.SocialPlatforms;

public class PGNativeManager : MonoBehaviour {

	public static PGNativeManager inst = null;
	
	private GameObject _g = null;
	private Transform _t = null;
	
	private bool isGameCenterSigned, isGooglePlaySigned;
	/// <summary>
	/// Written by PGGameCenterHelper after each sign-in attempt; GCSignOut only resets this flag.
	/// </summary>
	public bool GameCenterLoginSuccess;
	

	
	void Awake() {
		inst = this;
		
		_g = this.gameObject;
		_t = this.transform;
	}
	
	void OnDestroy()
	{
		inst = null;
		
		_g = null;
		_t = null;
	}

	public void RateUS() {
	}

	public void GCSignOut() {
		GameCenterLoginSuccess = false;
	}
	
	public void SocialApiEnabler() {

		PGGameCenterHelper.inst.GCauthenticateLocalPlayer();
	}

	public void SubmitScore(int score) {
		if(!PGEngine.inst.isNormalMode) return;
		// Scores below 10, negatives included, are raised to 10 before reporting, e.g. -5 is
		// submitted as 10.
		if(score < 10) score = 10;
			string leaderboardId = "CgkIp8matoQHEAIQAA";

			PGGameCenterHelper.inst.GCreportScore(score, leaderboardId);
	}

	public void ShowLeaderBoardUI() {
	}

	public void GetAvatar() {
		
		
	}

	public void AddSprite(Transform parent, Texture2D tex) {
		// Existing children are removed first, so repeated calls leave a single avatar under
		// parent.
		PGTransformExt.PGDestroyAllChilds(parent);
		
		Sprite sp = Sprite.Create(
			tex, 
			new Rect(0, 0, tex.width, tex.height), 
			new Vector2(0.5f, 0.5f), 
			100);

		GameObject sprGO = new GameObject("_Avatar", typeof(SpriteRenderer));
		SpriteRenderer sr = sprGO.GetComponent<SpriteRenderer>();
		sr.sprite = sp;
		sprGO.transform.parent = parent;
		sprGO.transform.localPosition = new Vector3(0.175f, -0.151f, 0f);
		sprGO.transform.localScale = PGVector3.Same(0.21f);
	}
	
}
