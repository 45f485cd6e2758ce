/*
 * Fills and shows the end-of-round score screen from PGEngine counters, and can also submit the
 * score and check achievements. Show(auto, submitscore) combines the two steps. Show(score,
 * correct, wrong) does nothing outside normal mode. Hide closes the screen together with the
 * social, rating and OK panels held by PGVars and ReferenceArray.
 */
using UnityEngine;
using TMPro;


public class PGScoreScreen : MonoBehaviour {

	public static PGScoreScreen inst = null;

	private GameObject _g = null;
	private Transform _t = null;

	public GameObject ScoreMain;

	public TextMeshPro tmScore;
	public TextMeshPro tmCorrect, tmWrong;

	public Transform AvatarContainer;

	public TextMeshPro tmHighScore;

	public TextMeshPro tmRank;

	public TextMeshPro tmLevel;

	public GameObject LoadingGO;
	public GameObject GCScoresGO;
	public GameObject HighScoreTitleGO;
	public GameObject NewHighScoreGO;

	void Awake()
	{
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

	public void Show(bool auto, bool submitscore = false) {

		// The two flags are independent, so Show(false, true) submits and checks achievements
		// without showing anything.
		if(auto) Show(PGEngine.inst.iScore, PGEngine.inst.CountCorrect, PGEngine.inst.CountWrong);
		if(submitscore) {
			PGNativeManager.inst.SubmitScore(PGEngine.inst.iScore);
			PGGameCenterHelper.inst.AchievementController(PGEngine.inst.iScore);
		}
	}

	public void Show(int score, int correct, int wrong)
	{
		// Outside normal mode nothing is updated or shown; SubmitScore and AchievementController
		// also return early in that mode.
		if(!PGEngine.inst.isNormalMode) return;

		PGGUIEngine.inst.UpdateHighScore(score);
		
		// Read after UpdateHighScore(score), so the label shows whatever that call stored for this
		// score.
		tmHighScore.text = PGGUIEngine.inst.highScore.ToString();
		
		ScoreMain.SetActive(true);
		
		tmScore.text = score.ToString();
		tmCorrect.text = correct.ToString();
		tmWrong.text = wrong.ToString();
		tmLevel.text = "Level " + PGEngine.inst.LevelID.ToString();

		PGVars.inst.SocialMain.SetActive(true);
	}

	public void ShowRank(int score, int rank)
	{
		
	}

	public void Hide()
	{
		ScoreMain.SetActive(false);
		PGVars.inst.SocialMain.SetActive(false);
		ReferenceArray.inst.RateMessage.SetActive(false);
		ReferenceArray.inst.OkMain.SetActive(false);
	}

}
