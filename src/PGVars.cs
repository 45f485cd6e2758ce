/*
 * Holds inspector-assigned scene references that other classes reach through the static inst.
 * PGProgressBar resizes ProgressBar; PGSettingsManager rotates GuitarFred and writes the settings
 * labels; PGScoreScreen toggles SocialMain. Nothing here checks the assignments, so a missing
 * reference shows up where it is used.
 */
using UnityEngine;
using TMPro;


public class PGVars : MonoBehaviour {

	public static PGVars inst = null;
	public GameObject ScoreScreen;
	public GameObject Menu, SocialMain, Options, Info;
	public TextMeshPro tmLevel;
	public TextMeshPro tmScore;
	public TextMeshPro tmSure;
	public GameObject sCorrect, sWrong, sThumbsDown, sThumbsUp;
	public Transform TrainingGO;
	public Transform TrainingGO2;

	//Color Settings
	[Header(" Score Text Colors ")]
	public Color ScoreColor_Under0 = Color.white;
	public Color ScoreColor_Under200 = Color.white;
	public Color ScoreColor_Under300 = Color.white;
	public Color ScoreColor_Over300 = Color.white;
	
	public GameObject PreCountGO;
	public TextMeshPro PreCountTextMesh;
	
	[Header("NOTALAR")]
	public string[] Notalar;
	public int[] Seviyeler;
	
	public GameObject pfNotaAdi;
	
	public GameObject pfBonusScore;
	public Transform ContainerBonusScore;

	public GameObject MainMenuContinue;

	public GameObject MainMenuButtonContainer;
	public GameObject TopMenuContainer;
	public GameObject LevelChangeContainer;
	
	public GameObject PlayStopButtonContainer;
	
	public tk2dUIToggleButton PlayStopToggle;
	
	/// <summary>
	/// Rotated by PGSettingsManager with iTween whenever settings are loaded.
	/// </summary>
	public Transform GuitarFred;
	
	/// <summary>
	/// Sliced sprite whose dimensions PGProgressBar sets: 360 wide when full, always 3.5 high.
	/// </summary>
	public tk2dSlicedSprite ProgressBar;

	public CMT_SpriteColorFade wrongScr;
	public CMT_SpriteColorFade correctScr;

	public tk2dSprite NotaSprite;
	public tk2dSprite NotaSpriteFreeStyle;

	public CMT_SpriteColorFade NotaSpriteFreeStyleFade;

	public GameObject LevelUpGO;
	public GameObject LevelDownGO;

	public GameObject GCenterBalonGO;
	
	public TextMeshPro Settings_GameCenterText;
	public TextMeshPro Settings_DirectionText;

	public Transform AvatarParent;

	public GameObject TimesUpGO;
	public TextMeshPro tmTimesUp;

	public AudioSource WrongAudioSource;

	void Awake() {
		// inst exists only after this Awake, so other scripts' Awake code may still see null;
		// PGSettingsManager checks for that.
		inst = this;

	}

	public GameObject pfAnalyticsPrefab;

}
