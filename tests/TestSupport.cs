using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in, PlayerPrefs and the console are one per process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test gets its own PlayerPrefs folder, the default platform and screen, and its
/// printed lines in Printed.</summary>
public abstract class EngineTest
{
	readonly StringWriter output = new StringWriter();

	protected EngineTest()
	{
		PlayerPrefs.Folder = Directory.CreateTempSubdirectory("prefs").FullName;
		Application.platform = RuntimePlatform.Android;
		Screen.width = 1280;
		Screen.height = 720;
		SystemInfo.operatingSystem = "Linux";
		System.Console.SetOut(output);
		Scenes.Register();
	}

	protected string Printed { get { return output.ToString(); } }

	/// <summary>Opens the start's Main scene and runs its first frame.</summary>
	protected static void OpenMain()
	{
		Application.LoadLevel("Main");
		Engine.Frame();
	}

	protected static void StartNormalGame()
	{
		PGGUIEngine.inst.Main_Play_Click();
		PGGUIEngine.inst.PlayStop_Click();
	}

	protected static void Touch(int id)
	{
		Engine.Objects.Select(go => go.GetComponent<TouchEvent>()).First(t => t != null && t.NodaID == id && t.variant == 0)
			.GetComponent<tk2dUIItem>().Touch();
	}

	protected static int WrongNota()
	{
		return PGEngine.inst.ActiveNotaID == 3 ? 4 : 3;
	}
}
