using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The scripts keep their state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game as the start does: the scenes that example/ builds, frames, typed input and clicks.
/// </summary>
static class Play
{
	static Play()
	{
		Scenes.Register();
	}

	/// <summary>
	/// As after a restart with no saved data: the scripts' statics cleared, a new prefs file, the
	/// scene loaded and started.
	/// </summary>
	public static void Start(string scene, bool keepPrefs = false)
	{
		foreach (FieldInfo f in typeof(globalCS).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
		{
			if (!f.IsInitOnly && !f.IsLiteral)
				f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		}
		if (!keepPrefs)
			Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs"));
		Engine.objects.Clear();
		Engine.quit = false;
		Time.timeScale = 1f;
		AudioSource.played.Clear();
		SceneManager.LoadScene(scene);
		Engine.Frame();
	}

	public static string Do(string line) => Host.Do(line);

	public static void Wait(float seconds)
	{
		for (int i = (int)Math.Round(seconds * 60); i > 0; i--)
			Engine.Frame();
	}

	public static GameObject Object(string name) => Engine.objects.Find(go => go.name == name);

	public static int Count(string name) => Engine.objects.Count(go => go.name == name);

	public static T Find<T>() where T : class => Engine.objects.Select(go => go.GetComponent<T>()).FirstOrDefault(c => c != null);

	public static string Text(string name) => Object(name).GetComponent<UnityEngine.UI.Text>().text;

	public static Animator Animator(string name) => Object(name).GetComponent<Animator>();

	/// <summary>
	/// A clone of one of the game scene's prefabs, as the scripts make them.
	/// </summary>
	public static GameObject Spawn(GameObject prefab, float x, float y) => UnityEngine.Object.Instantiate(prefab, new Vector3(x, y, 0f), default);

	public static GameObject Bird => Engine.objects.Find(go => go.tag == "bird");
}
