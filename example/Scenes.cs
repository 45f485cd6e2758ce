// The engine's part of the start: the "Loader" and "Main" scenes as the editor would save them,
// built with blank placeholder art and sounds and wired as the inspector would wire them.
using System;
using System.Reflection;
using TMPro;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Engine.Load runs each builder inside an Engine.Build scope, so the components added here wake
/// only after the builder returns; fields set after AddComponent are therefore in place when Awake
/// runs.
/// </summary>
public static class Scenes
{
	/// <summary>Every note id, 1-based; Seviyeler's last level holds them all.</summary>
	public const int NotaCount = 40;

	public static void Register()
	{
		Engine.RegisterScene("Loader", BuildLoader);
		Engine.RegisterScene("Main", BuildMain);
	}

	static void BuildLoader()
	{
		// Wire puts prog and tmProgress under the PGLoader object; moving them under progGO lets
		// one SetActive on progGO show or hide the whole progress display.
		var loader = Wire(new GameObject("PGLoader").AddComponent<PGLoader>());
		loader.prog.transform.parent = loader.progGO.transform;
		loader.tmProgress.transform.parent = loader.progGO.transform;
	}

	static void BuildMain()
	{
		new GameObject("PolyAnalytics").AddComponent<PolyAnalytics>();

		var vars = new GameObject("PGVars").AddComponent<PGVars>();
		vars.correctScr = Sprite("correctScr", vars.transform).AddComponent<CMT_SpriteColorFade>();
		vars.wrongScr = Sprite("wrongScr", vars.transform).AddComponent<CMT_SpriteColorFade>();
		vars.NotaSpriteFreeStyleFade = Sprite("NotaSpriteFreeStyle", vars.transform).AddComponent<CMT_SpriteColorFade>();
		vars.NotaSpriteFreeStyle = vars.NotaSpriteFreeStyleFade.GetComponent<tk2dSprite>();
		vars.pfBonusScore = new GameObject("pfBonusScore");
		vars.pfBonusScore.AddComponent<PGScore>().tmScore = vars.pfBonusScore.AddComponent<TextMeshPro>();
		vars.ScoreColor_Under0 = Color.red;
		vars.ScoreColor_Under300 = new Color(1, 1, 0);
		vars.ScoreColor_Over300 = new Color(0, 1, 0);
		vars.Notalar = new string[NotaCount];
		for (int i = 0; i < NotaCount; i++) vars.Notalar[i] = "Nota" + (i + 1);
		// NextNota draws ids 1 to Seviyeler[LevelID - 1], and LevelChange clamps LevelID to 1..8,
		// so level 3 asks only notes 1 to 12 and level 8 asks all 40.
		vars.Seviyeler = new[] { 6, 10, 12, 16, 20, 22, 28, NotaCount };
		var scoreScreen = Wire(new GameObject("PGScoreScreen").AddComponent<PGScoreScreen>());
		// Each GameObject or Component field of the score screen, except ScoreMain itself, is
		// moved under ScoreMain, so hiding vars.ScoreScreen below hides all of it; null fields and
		// other field types give no part and are skipped.
		foreach (FieldInfo f in typeof(PGScoreScreen).GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			GameObject part = f.GetValue(scoreScreen) as GameObject ?? (f.GetValue(scoreScreen) as Component)?.gameObject;
			if (part != null && part != scoreScreen.ScoreMain) part.transform.parent = scoreScreen.ScoreMain.transform;
		}
		vars.ScoreScreen = scoreScreen.ScoreMain;
		// Wire must come after the preset fields, which it keeps, and before the lines below,
		// which use children it creates for the empty fields, such as WrongAudioSource and tmSure.
		Wire(vars);
		vars.WrongAudioSource.clip = new AudioClip { name = "wrong" };
		vars.tmSure.text = "1:30";
		vars.tmScore.text = "0";
		vars.tmLevel.text = "Level 1";
		vars.tmTimesUp.text = "Time's up!";
		vars.tmTimesUp.transform.parent = vars.TimesUpGO.transform;
		vars.PreCountTextMesh.transform.parent = vars.PreCountGO.transform;
		// These objects start inactive, so a behaviour on them, such as PGSettingsWindow on
		// Options below, is not woken when the build ends; it gets Awake only once its object
		// becomes active.
		Hide(vars.ScoreScreen, vars.Options, vars.Info, vars.sCorrect, vars.sWrong, vars.sThumbsDown, vars.sThumbsUp, vars.TrainingGO, vars.TrainingGO2,
			vars.PreCountGO, vars.pfNotaAdi, vars.pfBonusScore, vars.MainMenuContinue, vars.ProgressBar, vars.GCenterBalonGO,
			vars.TimesUpGO, vars.pfAnalyticsPrefab);

		// PGEngine's Awake fetches this AudioSource, which PlayNota plays. Components wake in
		// creation order when the build ends, so creating PGEngine before PGGUIEngine gives the
		// Awake order that PGEngine's summary asks for.
		new GameObject("PGEngine", typeof(AudioSource)).AddComponent<PGEngine>();
		new GameObject("PGGUIEngine").AddComponent<PGGUIEngine>();
		new GameObject("PGSettingsManager").AddComponent<PGSettingsManager>();

		new GameObject("PGProgressBar").AddComponent<PGProgressBar>();
		new GameObject("timer").AddComponent<timer>();

		var references = new GameObject("ReferenceArray").AddComponent<ReferenceArray>();
		references.Noktalar = new GameObject[NotaCount];
		for (int i = 0; i < NotaCount; i++) Hide(references.Noktalar[i] = Child("Nokta" + (i + 1), vars.GuitarFred));
		Wire(references);
		Hide(references.NoktaMessage, references.TrainMessage, references.RateMessage, references.IlkEkran, references.OkMain);

		new GameObject("PGNativeManager").AddComponent<PGNativeManager>();
		new GameObject("PGGameCenterHelper").AddComponent<PGGameCenterHelper>();
		var overlay = Wire(new GameObject("PGOverlayManager").AddComponent<PGOverlayManager>());
		foreach (Component c in new Component[] { overlay.LoadingSprite.transform, overlay.tmStatus, overlay.ContinueButton.transform })
			c.transform.parent = overlay.OverlayParent.transform;
		Hide(overlay.OverlayParent);
		Wire(vars.Menu.AddComponent<PGMainMenuWindow>());
		Wire(vars.Options.AddComponent<PGSettingsWindow>());

		// Buttons for ids 1 to 40, plus a second button for note 1 with variant 1. With the 40
		// markers the fretboard has 81 children, more than 50, so ScreenView lists these only when
		// one is shown or hidden apart from its parent.
		for (int id = 1; id <= NotaCount; id++) Nota(vars.GuitarFred, id, 0);
		Nota(vars.GuitarFred, 1, 1);
	}

	/// <summary>A note button on the fretboard: placeholder sound, touched through its tk2dUIItem.</summary>
	static void Nota(Transform fretboard, int id, int variant)
	{
		// Id 7 with variant 0 gives "Nota7", and id 1 with variant 1 gives "Nota1_1"; Program's
		// touch command calls Touch on this tk2dUIItem.
		GameObject go = Child("Nota" + id + (variant > 0 ? "_" + variant : ""), fretboard, typeof(tk2dUIItem));
		go.transform.localPosition = new Vector3(id, variant, 0);
		var nota = go.AddComponent<TouchEvent>();
		nota.NodaID = id;
		nota.variant = variant;
		nota.NotaName = "Nota" + id;
		nota.NotaAdi = "Nota" + id;
		nota.Clip = new AudioClip { name = "Nota" + id };
	}

	/// <summary>
	/// Fills each unset object field of a component with a new object named after the field, under
	/// the component's object, carrying the component that the field's type names.
	/// </summary>
	public static T Wire<T>(T component) where T : Component
	{
		foreach (FieldInfo f in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
		{
			if (f.GetValue(component) != null) continue;
			// Transform has its own branch because every new GameObject already carries one, so
			// the child's own transform is taken. Any other field type, an array for instance,
			// stays null.
			if (f.FieldType == typeof(AudioClip)) f.SetValue(component, new AudioClip { name = f.Name });
			else if (f.FieldType == typeof(GameObject)) f.SetValue(component, Child(f.Name, component.transform));
			else if (f.FieldType == typeof(Transform)) f.SetValue(component, Child(f.Name, component.transform).transform);
			else if (typeof(Component).IsAssignableFrom(f.FieldType)) f.SetValue(component, Child(f.Name, component.transform).AddComponent(f.FieldType));
		}
		return component;
	}

	static GameObject Child(string name, Transform parent, params Type[] components)
	{
		var go = new GameObject(name, components);
		go.transform.parent = parent;
		return go;
	}

	/// <summary>A sprite that starts faded out.</summary>
	static GameObject Sprite(string name, Transform parent)
	{
		GameObject go = Child(name, parent, typeof(tk2dSprite));
		// ScreenView lists only sprites with alpha above 0, so this one stays out of its output
		// until CMT_SpriteColorFade.ResetAlphaValue raises the alpha to 1; its Update then fades
		// it out again over FadeSeconds.
		go.GetComponent<tk2dSprite>().SetSprite(name);
		go.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
		return go;
	}

	static void Hide(params Object[] objects)
	{
		foreach (Object o in objects) (o as GameObject ?? ((Component)o).gameObject).SetActive(false);
	}
}
