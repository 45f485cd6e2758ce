using System.Collections;
using UnityEngine;

/// <summary>
/// The game's core: the mode, the state of a game, the level, the score and the note to touch. inst
/// is set in Awake, so PGGUIEngine's Awake must run after this one.
/// </summary>
public class PGEngine : MonoBehaviour {

	public static PGEngine inst = null;

	/// <summary>
	/// Fires whenever iScore changes, also when a new game sets it back to 0.
	/// </summary>
	public event System.Action<int> OnScoreChanged;

	public eGameMode GameMode = eGameMode.Normal;
	public eGameState GameState { get; set; }

	public int LevelID = 1;
	public int CountCorrect, CountWrong;

	/// <summary>
	/// The note to touch, 1-based: its sprite is PGVars.Notalar[ActiveNotaID - 1].
	/// </summary>
	public int ActiveNotaID;

	/// <summary>
	/// Training counts down from this many seconds before the game starts.
	/// </summary>
	public int PreCountSeconds = 3;

	private int score;

	private GameObject _g = null;
	private Transform _t = null;
	private AudioSource _audio = null;

	public int iScore {
		get { return score; }
		set {
			score = value;
			if (OnScoreChanged != null) OnScoreChanged(score);
		}
	}

	public bool isNormalMode { get { return GameMode == eGameMode.Normal; } }
	public bool TrainingMode { get { return GameMode == eGameMode.Training; } }
	public bool isPlaying { get { return GameState == eGameState.Playing; } }

	void Awake() {
		inst = this;

		_g = this.gameObject;
		_t = this.transform;
		_audio = GetComponent<AudioSource>();
	}

	void OnDestroy()
	{
		inst = null;

		_g = null;
		_t = null;
	}

	/// <summary>
	/// A running or paused game ends without a score screen. The menu closes and the level's
	/// markers show; Training and FreeStyle hide them again through Kaldir.
	/// </summary>
	public void SetGameMode(eGameMode mode) {
		if (GameState != eGameState.Stopped) StopGame(false, false, false);
		GameMode = mode;

		PGVars.inst.Menu.SetActive(false);
		PGVars.inst.SocialMain.SetActive(false);
		PGVars.inst.Options.SetActive(false);
		PGVars.inst.Info.SetActive(false);

		ReferenceArray.inst.NoktaChange();
	}

	public void StartPreCount() {
		StartCoroutine(PreCount());
	}

	IEnumerator PreCount() {
		PGVars.inst.PreCountGO.SetActive(true);
		for (int i = PreCountSeconds; i > 0; i--) {
			PGVars.inst.PreCountTextMesh.text = i.ToString();
			yield return new WaitForSeconds(1f);
		}
		PGVars.inst.PreCountGO.SetActive(false);
		StartGame();
	}

	public void StartGame() {
		iScore = 0;
		CountCorrect = 0;
		CountWrong = 0;
		GameState = eGameState.Playing;
		PGVars.inst.TimesUpGO.SetActive(false);

		timer.inst.StartTimer();
		if (GameMode != eGameMode.FreeStyle) {
			NextNota();
			if (isNormalMode) PGProgressBar.inst.StartProgress();
		}
		PGEvents.FireOnGameStart(GameMode);
	}

	/// <summary>
	/// Draws the next note from the current level, never the same one twice in a row, and shows it.
	/// The training markers are hidden until TouchEvent puts one on the new note.
	/// </summary>
	void NextNota() {
		int count = PGVars.inst.Seviyeler[LevelID - 1];
		int id;
		do {
			id = Random.Range(1, count + 1);
		} while (id == ActiveNotaID && count > 1);
		ActiveNotaID = id;

		PGVars.inst.NotaSprite.SetSprite(PGVars.inst.Notalar[ActiveNotaID - 1]);
		PGVars.inst.TrainingGO.gameObject.SetActive(false);
		PGVars.inst.TrainingGO2.gameObject.SetActive(false);
	}

	/// <summary>
	/// A touched note. It always sounds; FreeStyle shows it, and a Normal or Training game checks it.
	/// For 16, 18 ... 40 the note before (ActiveNotaID - 1) is right too, as TouchEvent marks it.
	/// </summary>
	public void PlayNota(AudioClip clip, string name, int id, string adi, Vector3 pos) {
		_audio.clip = clip;
		_audio.Play();

		if (GameMode == eGameMode.FreeStyle) {
			PGVars.inst.NotaSpriteFreeStyle.SetSprite(name);
			PGVars.inst.NotaSpriteFreeStyleFade.ResetAlphaValue();
			return;
		}
		if (!isPlaying) return;

		bool shared = ActiveNotaID.PGIn(16, 18, 20, 22, 24, 26, 30, 32, 34, 36, 38, 40);
		if (id == ActiveNotaID || (shared && id == ActiveNotaID - 1)) {
			CountCorrect++;
			PGGUIEngine.inst.ShowCorrectIcon();
			if (isNormalMode) {
				int points = 10 + PGProgressBar.inst.GetBonus();
				iScore += points;
				ShowBonusScore(points, pos);
			}
			NextNota();
			if (isNormalMode) PGProgressBar.inst.StartProgress();
		} else {
			CountWrong++;
			PGGUIEngine.inst.ShowWrongIcon();
			if (isNormalMode) {
				iScore -= 10;
				ShowBonusScore(-10, pos);
			}
		}
	}

	void ShowBonusScore(int points, Vector3 pos) {
		GameObject go = PGVars.inst.ContainerBonusScore.PGInstantiateChild(PGVars.inst.pfBonusScore);
		go.transform.position = pos;
		go.SetActive(true);
		go.GetComponent<PGScore>().Show(points);
		Destroy(go, 1f);
	}

	/// <summary>
	/// The timer calls (true, true, false) at 0:00 and reports the score itself; PlayStop calls
	/// (false, true, true).
	/// </summary>
	public void StopGame(bool timesUp, bool showScore, bool submitScore) {
		GameState = eGameState.Stopped;
		timer.inst.StopTimer();
		PGProgressBar.inst.Hide();
		PGVars.inst.TrainingGO.gameObject.SetActive(false);
		PGVars.inst.TrainingGO2.gameObject.SetActive(false);
		if (timesUp) PGVars.inst.TimesUpGO.SetActive(true);

		PGScoreScreen.inst.Show(showScore, submitScore);
		PGEvents.FireOnGameEnd(GameMode, iScore, showScore);
	}

	public void LevelChange(int delta) {
		LevelID = Mathf.Clamp(LevelID + delta, 1, PGVars.inst.Seviyeler.Length);
		PGVars.inst.tmLevel.text = "Level " + LevelID.ToString();
		ReferenceArray.inst.NoktaChange();
	}
}
