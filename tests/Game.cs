using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test as a fresh launch through the player's scenes, and drives its frames.</summary>
static class Game
{
	public static readonly string Data = Path.Combine(Path.GetTempPath(), "cave-flyer-tests");
	public static StringWriter Output;

	/// <summary>The scripts' statics as the game starts, read before any of its code runs.</summary>
	static readonly (FieldInfo field, object value)[] statics = typeof(HUDContoller).Assembly.GetTypes()
		.Where(t => !t.IsGenericTypeDefinition)
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToArray();

	/// <summary>Clears PlayerPrefs and the scripts' statics, then loads the scene and runs its first frame.</summary>
	public static void Launch(string scene = "GameScene", bool keepPrefs = false, SystemLanguage language = SystemLanguage.English, params (string key, int value)[] prefs)
	{
		Host.Reset(Data);
		Host.language = language;
		if (!keepPrefs) PlayerPrefs.DeleteAll();
		foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
		foreach (var (field, value) in statics)
			field.SetValue(null, value is System.Collections.IEnumerable && !(value is string || value is Array) ? Activator.CreateInstance(value.GetType()) : value);
		Scenes.Register();
		Console.SetOut(Output = new StringWriter());
		Application.LoadLevel(scene);
		Host.Step();
	}

	/// <summary>Past the tutorial, taps start and waits until the orb is centred and the cave scrolls.</summary>
	public static void StartRun()
	{
		Click("HUDContoller.closeTutorial");
		Click("HUDContoller.setStartButtonTap");
		Host.Run(1f);
	}

	public static void Click(string button) => Assert.True(Scenes.Click(button), button);
	public static T Get<T>() => Host.objects.SelectMany(o => o.GetComponents<T>()).First();
	public static GameObject Find(string name) => Host.objects.First(o => o.name == name);
	public static Vector3 Orb => Find("Ball").transform.position;

	/// <summary>Takes gravity off the orb, so that it stays where it is while the cave scrolls.</summary>
	public static void Float()
	{
		var body = Find("Ball").GetComponent<Rigidbody2D>();
		body.gravityScale = 0f;
		body.velocity = Vector2.zero;
	}

	/// <summary>Puts the orb into the top wall and runs the frame in which it hits.</summary>
	public static void Crash()
	{
		Find("Ball").transform.position = new Vector3(0f, 4.5f);
		Host.Step();
	}

	/// <summary>Puts a copy of a light orb prefab just ahead of the orb, as RandomLightController does, and runs the frame of the hit.</summary>
	public static void Collect(int light = 0)
	{
		UnityEngine.Object.Instantiate(Get<RandomLightController>().lightObjects[light], Orb + new Vector3(0.3f, 0f), Quaternion.identity);
		Host.Step();
	}

	public static string Text(string name) => Find(name).GetComponent<UnityEngine.UI.Text>().text;
}
