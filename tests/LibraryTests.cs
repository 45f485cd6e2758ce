/*
 * Drives the game's helper libraries through their public calls and checks what they leave on
 * scene objects, the captured console, temp files and return values. Each test starts from the
 * base class's defaults: Android, a 1280x720 screen, a Linux OS string and a fresh PlayerPrefs
 * folder, so tests that need other values set them first. Scenes are registered as builder lambdas
 * and loaded by name, which is when the captured locals get filled. Engine.Frame or Engine.Run
 * comes after calls whose effects are asserted only on a later frame or after a delay. Item,
 * Expression and Manager are small builders shared by the platform-manager tests.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>The libraries in the scripts, through their public calls.</summary>
public class LibraryTests : EngineTest
{
	[Fact]
	public void PlatformHelpersActOnTheirPlatform()
	{
		// These stay null until the load below runs the scene builder that assigns them.
		GameObject disabled = null, iosOnly = null, androidOnly = null;
		TextMeshPro label = null;
		Engine.RegisterScene("Helpers", () => {
			disabled = new GameObject("disabled");
			// Android is the default platform, so this object is expected to be deactivated on
			// load.
			disabled.AddComponent<PGPlatformDisableGO>().Platform = RuntimePlatform.Android;
			var toggle = new GameObject("toggle").AddComponent<PGPlatformToggle>();
			// Only the second platform matches Android, so the iOS object is expected off and the
			// Android object on.
			toggle.Platform1 = RuntimePlatform.IPhonePlayer;
			toggle.m_GameObject1 = iosOnly = new GameObject("ios");
			toggle.Platform2 = RuntimePlatform.Android;
			toggle.m_GameObject2 = androidOnly = new GameObject("android");
			label = new GameObject("label").AddComponent<TextMeshPro>();
			label.text = "Tap to play";
			var helper = label.gameObject.AddComponent<PGPlatformTMHelper>();
			helper.Platform = RuntimePlatform.Android;
			helper.m_TeshMesh = label;
			// With isReplaceText set, only searchText is swapped inside the existing text, so "Tap
			// to play" becomes "Touch to play" rather than just "Touch".
			helper.isReplaceText = true;
			helper.searchText = "Tap";
			helper.Text = "Touch";
		});
		// The assertions follow the load with no extra frame, so all three helpers act during the
		// load itself.
		Application.LoadLevel("Helpers");
		Assert.False(disabled.activeSelf);
		Assert.False(iosOnly.activeSelf);
		Assert.True(androidOnly.activeSelf);
		Assert.Equal("Touch to play", label.text);

		// OpenMain loads Main and runs one frame, and the menu's final-guitar object is expected
		// active on Android.
		OpenMain();
		Assert.True(PGVars.inst.Menu.GetComponent<PGMainMenuWindow>().FinalGuitarGO.activeSelf);
		var url = new GameObject("url").AddComponent<PGOpenURL>();
		url.URL = "https://example.org/guitar";
		url.OpenURL();
		// OpenURL is checked through the line printed to the captured console.
		Assert.Contains("[browser] open https://example.org/guitar", Printed);

		Transform avatars = PGVars.inst.AvatarParent;
		// A frame follows each AddSprite so the replaced avatar's removal lands before counting,
		// leaving only the newest sprite.
		PGNativeManager.inst.AddSprite(avatars, new Texture2D(96, 96) { name = "old" });
		Engine.Frame();
		PGNativeManager.inst.AddSprite(avatars, new Texture2D(96, 96) { name = "me" });
		Engine.Frame();
		Assert.Equal(1, avatars.childCount);
		Assert.Equal("me", avatars.GetChild(0).GetComponent<SpriteRenderer>().sprite.texture.name);
		Assert.Equal(new Vector3(0.21f, 0.21f, 0.21f), avatars.GetChild(0).localScale);
	}

	[Fact]
	public void UniPlatformReadsThePlatformScreenAndOs()
	{
		// Overrides the defaults with an iPhone, a 640x1136 screen and an iOS 7.1 string for this
		// test only.
		Application.platform = RuntimePlatform.IPhonePlayer;
		Screen.width = 640;
		Screen.height = 1136;
		SystemInfo.operatingSystem = "iPhone OS 7.1";
		Assert.Equal(eUniPlatform.iOS, UniPlatform.platform);
		Assert.True(UniPlatform.isiOS && UniPlatform.isMobile && !UniPlatform.isStandAlone && UniPlatform.isPlayer);
		Assert.Equal(eScreenResolution.screen_640x1136, UniPlatform.ScreenResolution);
		Assert.True(UniPlatform.isScreenGreater(eScreenResolution.screen_320x480));
		// False against a 640x1136 screen, so the two arguments are compared as given and not
		// swapped to fit orientation.
		Assert.False(UniPlatform.isScreenEqualOrGreater(1136, 640));
		// 640/1136 is about 0.563, as is 9/16 = 0.5625.
		Assert.Equal(eAspectRatio.aspect_9x16, UniPlatform.AspectRatio);
		Assert.Equal(eiOSVersion.iOS7, UniPlatform.iOSVersion);
		Assert.Equal("-ios", UniPlatform.GetFileSuffix_Platform);
		Assert.Equal("-", UniPlatform.GetFileSuffix_iOS);

		// The landscape iPad Air preset still reports width 1536 and height 2048, and a non-iOS
		// device reports -1.
		var preset = new UPEmulatorPreset("iPad Air", eUniPlatform.iOS, eUniEdition.All, eiOSDevice.iPadAir, eiOSOrientations.Landscape, "7.0");
		Assert.Equal((1536, 2048), (preset.ScreenWidth, preset.ScreenHeight));
		Assert.Equal(-1, new UPEmulatorPreset("Unknown", eUniPlatform.iOS, eUniEdition.All, eiOSDevice.NonIOSDevice, eiOSOrientations.Unknown, "").ScreenWidth);
	}

	[Theory]
	[InlineData("iPhone OS 8.1", eiOSVersion.iOS8, true)]
	[InlineData("iPhone OS 10.2", eiOSVersion.Unknown, true)]
	[InlineData("Android OS 4.4", eiOSVersion.NonIOS, false)]
	public void IOSVersionIsReadFromTheMajorNumber(string os, eiOSVersion version, bool sixOrNewer)
	{
		SystemInfo.operatingSystem = os;
		Assert.Equal(version, UniPlatform.iOSVersion);
		// iOS 10 has no enum value and reads Unknown, yet the six-or-newer flag is still expected
		// true; an Android string gives NonIOS and false.
		Assert.Equal(sixOrNewer, UniPlatform.isiOSVerEqualOrGreater6);
	}

	[Fact]
	public void AspectRatioMatchesOnTwoDecimals()
	{
		// 1366/768 is about 1.778, as is 16/9, while 1024/600 is about 1.707 and matches none of
		// the listed ratios.
		Assert.Equal(eAspectRatio.aspect_16x9, UniPlatform.CalcAspectRatio(1366, 768));
		Assert.Equal(eAspectRatio.aspect_16x10, UniPlatform.CalcAspectRatio(new UniScreenRes { width = 1280, height = 800 }));
		Assert.Equal(eAspectRatio.aspect_Unknown, UniPlatform.CalcAspectRatio(1024, 600));
		// A zero height gives Unknown instead of throwing.
		Assert.Equal(eAspectRatio.aspect_Unknown, UniPlatform.CalcAspectRatio(1024, 0));
		// The RatioNum setter keeps 1.78 even though 4:3 is about 1.33.
		var ratio = new UniAspectRatio(4, 3, eAspectRatio.aspect_4x3) { RatioNum = 1.78 };
		Assert.Equal(1.78, ratio.RatioNum);
	}

	/// <summary>
	/// The order of the expressions matters because UPCustomExpression chains them left to right.
	/// </summary>
	static UPPlatformItem Item(eUniPlatform platform, params UPExpressionBase[] expressions)
	{
		var item = new UPPlatformItem { PlatformID = platform };
		item.CustomExpression.AddRange(expressions);
		return item;
	}

	/// <summary>
	/// ExpOperatorLast joins this expression to the next one in the item.
	/// </summary>
	static UPExpressionBase Expression(eUPProperty property, eUPOperatorFirst op, int value, eUPOperatorLast next)
	{
		return new UPExpressionBase { ExpProperty = property, ExpOperatorFirst = op, ExpValue = value, ExpOperatorLast = next };
	}

	/// <summary>
	/// Returns the GameObject rather than the component so callers can check whether the manager
	/// destroyed its own object.
	/// </summary>
	static GameObject Manager(params UPPlatformGroup[] groups)
	{
		var manager = new GameObject("manager").AddComponent<UniPlatformManager>();
		manager.PlatformGroups.AddRange(groups);
		return manager.gameObject;
	}

	[Fact]
	public void PlatformManagerRestrictsAndRunsItsActions()
	{
		GameObject kept = null, dropped = null, target = null;
		var material = new Material();
		Engine.RegisterScene("Extra", () => new GameObject("extra"));
		Engine.RegisterScene("Platforms", () => {
			// A Restrict group keeps the object only when a listed platform matches: Android
			// matches, iOS does not, so the second manager is expected gone after a frame.
			kept = Manager(new UPPlatformGroup { GroupType = eGroupType.Restrict, Platforms = { Item(eUniPlatform.Android) } });
			dropped = Manager(new UPPlatformGroup { GroupType = eGroupType.Restrict, Platforms = { Item(eUniPlatform.iOS) } });
			target = new GameObject("target", typeof(Renderer));
			Manager(new UPPlatformGroup {
				GroupType = eGroupType.Action,
				Platforms = { Item(eUniPlatform.Android) },
				Actions = {
					new UPA_GameObject { m_TargetGameObject = target, m_Action = eUPGameObjectAction.DisableObject, UPH_Delay = eUPDelayType.Custom, UPH_DelayCustom = 1500 },
					new UPA_GameObject { m_Type = eUPGameObjectType.Component, m_TargetComponent = target.renderer, m_Action = eUPGameObjectAction.DisableObject },
					new UPA_Transform { m_TargetTransform = target.transform, m_Operation = eUPMathOps.Add, m_Value = new Vector3(1, 2, 3) },
					new UPA_Material { m_TargetGameObject = target, m_Material = material },
					new UPA_LoadScene { m_SceneName = "Extra", m_Method = eUPSceneLoadOptions.Additive },
				}
			});
		});
		Application.LoadLevel("Platforms");
		// One frame runs the managers' startup and applies the pending destroy, and every
		// undelayed action has taken effect by then.
		Engine.Frame();
		Assert.True(kept != null);
		Assert.True(dropped == null);
		Assert.Equal(new Vector3(1, 2, 3), target.transform.position);
		Assert.Same(material, target.renderer.sharedMaterial);
		Assert.False(target.renderer.enabled);
		// Additive loading keeps the Platforms objects and adds the Extra scene's object.
		Assert.Contains(Engine.Objects, go => go.name == "extra");
		Engine.Run(1.4f);
		Assert.True(target.activeSelf);
		Engine.Run(0.2f);
		Assert.False(target.activeSelf);
	}

	[Fact]
	public void CustomExpressionsChainLeftToRightAndAnEmptyRestrictDestroys()
	{
		GameObject go = Manager();
		var manager = go.GetComponent<UniPlatformManager>();
		int android = (int)eUniPlatform.Android, ios = (int)eUniPlatform.iOS;
		// On Android: Android==Android is true, AND iOS==Android false gives false, OR
		// Android!=iOS true gives true.
		Assert.True(manager.UPCustomExpression(Item(eUniPlatform.Custom,
			Expression(eUPProperty.Platform, eUPOperatorFirst.Equal, android, eUPOperatorLast.AND),
			Expression(eUPProperty.Platform, eUPOperatorFirst.Equal, ios, eUPOperatorLast.OR),
			Expression(eUPProperty.Platform, eUPOperatorFirst.NotEqual, ios, eUPOperatorLast.OR))));
		// Left to right, (true OR false) AND false gives false, whereas usual precedence, true OR
		// (false AND false), would give true.
		Assert.False(manager.UPCustomExpression(Item(eUniPlatform.Custom,
			Expression(eUPProperty.Platform, eUPOperatorFirst.Equal, android, eUPOperatorLast.OR),
			Expression(eUPProperty.Platform, eUPOperatorFirst.Equal, ios, eUPOperatorLast.AND),
			Expression(eUPProperty.Platform, eUPOperatorFirst.Equal, ios, eUPOperatorLast.OR))));
		// An item with no expressions evaluates to false.
		Assert.False(manager.UPCustomExpression(Item(eUniPlatform.Custom)));

		// A Restrict group with no platforms matches nothing, so the manager's object is
		// destroyed, though it stays until the next frame.
		manager.UPRestrict(new UPPlatformGroup { GroupType = eGroupType.Restrict });
		Assert.True(go != null);
		Engine.Frame();
		Assert.True(go == null);
	}

	[Fact]
	public void SetupModeTestsOnlyThePlatformAgainstTheGivenOne()
	{
		UPExpressionBase platform = Expression(eUPProperty.Platform, eUPOperatorFirst.Equal, (int)eUniPlatform.iOS, eUPOperatorLast.OR);
		UPExpressionBase screen = Expression(eUPProperty.ScreenResolution, eUPOperatorFirst.Equal, (int)eScreenResolution.screen_320x480, eUPOperatorLast.OR);
		// In setup mode only the platform is tested against the given one, so the screen
		// expression is true regardless of its value.
		Assert.True(UPUtils.EvaluateExpression(ref platform, true, eUniPlatform.iOS));
		Assert.True(UPUtils.EvaluateExpression(ref screen, true, eUniPlatform.iOS));
		// Outside setup mode the default Android 1280x720 fails both, and ExpResult reads false
		// afterwards.
		Assert.False(UPUtils.EvaluateExpression(ref platform));
		Assert.False(UPUtils.EvaluateExpression(ref screen));
		Assert.False(screen.ExpResult);
	}

	[Fact]
	public void DataStoreKeepsKeysInAPdsFile()
	{
		string folder = Directory.CreateTempSubdirectory("store").FullName;
		var store = new PGDataStore("save", folder);
		store.SetInt("coins", 5);
		store.SetString("name", "Ada");
		store.SetFloat("volume", 0.5f);
		store.SetBool("sound", true);
		store.Save();
		// The file is named after the store with a .pds extension and holds the keys as
		// "name":value text.
		Assert.Contains("\"coins\":5", File.ReadAllText(Path.Combine(folder, "save.pds")));
		// Reloading below still yields 5, so the discarded store's unsaved 1 never reaches the
		// file, even after collection and finalizers run.
		LeaveUnloaded(folder);
		System.GC.Collect();
		System.GC.WaitForPendingFinalizers();

		var again = new PGDataStore("save", folder);
		again.Load();
		Assert.Equal((5, "Ada", 0.5f, true), (again.GetInt("coins"), again.GetString("name"), again.GetFloat("volume"), again.GetBool("sound")));
		again.Delete("coins");
		// After Delete, GetInt returns the supplied default.
		Assert.Equal(7, again.GetInt("coins", 7));

		var small = new PGDataStore("small", folder);
		small.SetInt("lives", 3);
		small.Save();
		small.SetInt("lives", 9);
		// Load replaces unsaved in-memory values: the 9 is dropped and the saved 3 returns.
		small.Load();
		Assert.Equal(3, small.GetInt("lives"));
	}

	/// <summary>
	/// NoInlining keeps the store local to this call, so it is unreachable once the call returns.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	static void LeaveUnloaded(string folder)
	{
		new PGDataStore("save", folder).SetInt("coins", 1);
	}

	sealed class MemoryProvider : IPGDataStoreProvider
	{
		public readonly Dictionary<string, string> Files = new Dictionary<string, string>();
		public void Save(string filename, string data) { Files[filename] = data; }
		/// <summary>
		/// A name that was never saved throws KeyNotFoundException from the dictionary indexer.
		/// </summary>
		public string Load(string filename) { return Files[filename]; }
	}

	[Fact]
	public void EncryptedStoreRoundTripsThroughAFileAndAProvider()
	{
		string folder = Directory.CreateTempSubdirectory("store").FullName;
		// With the flag and password set, the plain name is absent from the file but comes back on
		// load with the same password.
		var store = new PGDataStore("secret", folder, true, "pass");
		store.SetString("name", "Ada Lovelace");
		store.Save();
		Assert.DoesNotContain("Ada", File.ReadAllText(Path.Combine(folder, "secret.pds")));
		var again = new PGDataStore("secret", folder, true, "pass");
		again.Load();
		Assert.Equal("Ada Lovelace", again.GetString("name"));

		var provider = new MemoryProvider();
		// With a provider, data goes to it under the bare store name and no .pds file is written.
		var kept = new PGDataStore("cloud", folder, true, "pass", provider);
		kept.SetInt("level", 4);
		kept.SetString("player", "Ada");
		kept.Save();
		Assert.False(File.Exists(Path.Combine(folder, "cloud.pds")));
		Assert.DoesNotContain("level", provider.Files["cloud"]);
		var back = new PGDataStore("cloud", folder, true, "pass", provider);
		back.Load();
		Assert.Equal(4, back.GetInt("level"));
	}

	[Fact]
	public void UtilsPackEncryptJoinAndTrigger()
	{
		string packed = PGUtils.Pack("Merhaba dünya");
		// Pack differs from plain base64 of the same text, and UnPack still restores it, including
		// the non-ASCII character.
		Assert.NotEqual(PGUtils.base64_encode("Merhaba dünya"), packed);
		Assert.Equal("Merhaba dünya", PGUtils.UnPack(packed));
		string secret = PGUtils.DES_Encrypt("gizli", "key");
		// Two encryptions with the same key differ, yet decryption still recovers the text.
		Assert.NotEqual(secret, PGUtils.DES_Encrypt("gizli", "key"));
		Assert.Equal("gizli", PGUtils.DES_Decrypt(secret, "key"));
		// An empty key yields an empty string instead of ciphertext.
		Assert.Equal(string.Empty, PGUtils.DES_Encrypt("gizli", ""));

		Assert.Equal("1;2;3", new List<int> { 1, 2, 3 }.ToSemiColonString());
		Assert.Equal("a,b", new[] { "a", "b" }.ToCommaString());
		Assert.Matches("^[0-9]{8}$", PGUtils.GetRandomNumber(8));
		// 3000 digits make it near certain that all 16 hex digits appear, which the next check
		// needs.
		string hex = PGUtils.GetRandomHexNumber(3000);
		Assert.Matches("^[A-F0-9]{3000}$", hex);
		Assert.Equal("0123456789ABCDEF", new string(hex.Distinct().OrderBy(c => c).ToArray()));

		var trigger = new GameObject("button").AddComponent<EventTrigger>();
		BaseEventData seen = null;
		PGUtils.AddEventTrigger(trigger, data => seen = data, EventTriggerType.PointerClick);
		var click = new BaseEventData();
		// The callback is registered under the given event type and gets the event data unchanged.
		trigger.delegates.Single(e => e.eventID == EventTriggerType.PointerClick).callback.Invoke(click);
		Assert.Same(click, seen);
	}

	[Fact]
	public void ValuesCallBackOnChangeAndExtensionsWork()
	{
		var seen = new List<object>();
		// Constructors don't call back, only sets do, so seen starts with 5 and the never-set
		// PGIntSec adds nothing.
		var score = new PGInt(3, v => seen.Add(v));
		score.Value = 5;
		var hidden = new PGIntSec(7, v => seen.Add(v));
		var speed = new PGFloatSec(0.1f, v => seen.Add(v));
		Assert.Equal(0.1f, speed.Value);
		speed.Value = 12.34f;
		var place = new PGVector3(v => seen.Add(v));
		place.Value = PGVector3.Same(2f);
		Assert.Equal(new object[] { 5, 12.34f, new Vector3(2, 2, 2) }, seen);
		Assert.Equal((7, 12.34f), (hidden.Value, speed.Value));

		var parent = new GameObject("parent").transform;
		parent.position = new Vector3(1, 1, 0);
		// (3,3,0) holds if the child starts at the world origin: local (-1,-1,0), setting local x
		// to 2 gives world (3,0,0), and adding 3 to world y gives (3,3,0).
		GameObject child = parent.PGInstantiateChild();
		child.transform.PGSetLocalPosX(2f);
		child.transform.PGAddWorldPosY(3f);
		Assert.Equal(new Vector3(3, 3, 0), child.transform.position);

		IList<int> numbers = new List<int> { 4, 1, 3 };
		// PGWhere keeps the list order, 4 before 3.
		Assert.Equal(new[] { 4, 3 }, numbers.PGWhere(n => n > 2));
		Assert.Equal(8, numbers.PGSum(n => n));
		// PGBetween includes both ends and PGBetweenExclude excludes them, so 5 is in [1,5] but
		// not in (1,5).
		Assert.True(3.PGIn(1, 2, 3) && 5.PGBetween(1, 5) && !5.PGBetweenExclude(1, 5));
		Assert.Equal(0.25f, Color.red.PGColorNewAlpha(0.25f).a);

		var moment = new System.DateTime(2020, 1, 2, 3, 4, 5);
		Assert.Equal(moment, PGDateTimeExt.GetDateTimeFromUnixTime(moment.ToUnixTimestamp()));
		// Three hours ago counts as expired and one hour ago does not, so the argument is in
		// hours.
		Assert.True(System.DateTime.Now.AddHours(-3).isExpired(2));
		Assert.False(System.DateTime.Now.AddHours(-1).isExpired(2));
	}

	[Fact]
	public void DestroyAllChildsRemovesEachChildOrSkipsByName()
	{
		var parent = new GameObject("parent").transform;
		foreach (string name in new[] { "a", "keep_b", "c" }) new GameObject(name).transform.parent = parent;
		// "KEEP" still spares "keep_b", so the name match ignores case, and the destroys land only
		// on the next frame.
		parent.PGDestroyAllChilds("KEEP");
		Engine.Frame();
		Assert.Equal("keep_b", parent.GetChild(0).name);
		Assert.Equal(1, parent.childCount);
		parent.PGDestroyAllChilds();
		Engine.Frame();
		Assert.Equal(0, parent.childCount);
	}
}
