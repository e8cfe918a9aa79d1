using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's scenes on a fresh run and feeds them the host's commands.</summary>
public static class Play
{
	static StringWriter output = new StringWriter();

	/// <summary>Starts the scene; in a level the slideshow is taken as seen unless intro is set.</summary>
	public static string Start(string scene, bool intro = false)
	{
		PlayerPrefs.DeleteAll();
		if (!intro && scene != "MainMenu" && scene != "MainMenuSystem")
			PlayerPrefs.SetInt("_intro_displayed", 1);
		Input.acceleration = Vector3.zero;
		Time.timeScale = 1;
		output = new StringWriter();
		System.Console.SetOut(output);
		Host.Start(scene);
		return Run("frames 1");
	}

	/// <summary>Runs the commands and returns what the game printed meanwhile.</summary>
	public static string Run(string commands)
	{
		output.GetStringBuilder().Clear();
		Host.Run(new StringReader(commands.Replace("; ", "\n")));
		return output.ToString();
	}

	public static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

	public static GameObject Spawn(GameObject prefab, float x, float y, float z) =>
		(GameObject)Object.Instantiate(prefab, new Vector3(x, y, z), Quaternion.identity);

	public static Vector3 Position(string name) => GameObject.Find(name).transform.position;
}
