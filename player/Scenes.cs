// The player's scenes, built in code as the editor would have built them from the scene files.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>The UI objects and sprites that the screen print lists when they are shown.</summary>
	static readonly List<GameObject> shown = new List<GameObject>();

	/// <summary>Fields that show one widget between them, by the name of the object that they share.</summary>
	static readonly Dictionary<string, string> sameWidget = new Dictionary<string, string>
	{
		["currentScoreText"] = "cur_score", ["scoreText"] = "cur_score",
		["BestScoreText"] = "b_score", ["bestScoreText"] = "b_score",
		["res_last_score"] = "res_cur_score", ["result_current_text"] = "res_cur_score",
		["res_best_score"] = "res_b_score", ["result_best_text"] = "res_b_score",
		["res_new_best_score"] = "res_new_b_score", ["distanceResultText"] = "distanceResultObj",
		["pauseButton"] = "_pauseButton", ["pauseButtonObj"] = "_pauseButton", ["pauseTimerText"] = "pauseTimerObj",
	};

	public static void Register()
	{
		Host.Register("SplashScene", () =>
		{
			var splash = Show(Sprite("splashSprite", null, 6, 10));
			Make("Splash", null).AddComponent<SplashScreenController>().splashSprite = splash;
		});
		Host.Register("GameScene", BuildGame);
		Host.Register("StartScene", () =>
		{
			var menu = Make("Menu", null);
			menu.AddComponent<MenuController>();
			menu.AddComponent<ScreenTouchDetector>();
		});
		foreach (var scene in new[] { "HelpScene", "MoreGamesScene", "ResultScene" })
			Host.Register(scene, () => Make("Menu", null).AddComponent<MenuController>());
	}

	static void BuildGame()
	{
		var camera = Make("Main Camera", null);
		camera.AddComponent<Camera>();
		camera.AddComponent<OnRenderCallback>();
		camera.AddComponent<Kayac.Lobi.SDK.LobiRecCamera>();

		var audio = Make("Audio", null);
		audio.AddComponent<AudioController>().audioController = audio;
		for (int i = 0; i < 7; i++) audio.AddComponent<AudioSource>().loop = i < 2 || i == 6;

		var controller = Make("GameController", null);
		var ball = controller.AddComponent<BallController>();
		controller.AddComponent<GameUtils>();
		controller.AddComponent<AdController>();
		controller.AddComponent<SNSManager>();
		controller.AddComponent<MenuController>();
		controller.AddComponent<OnLevelLoadCallback>();
		Make("RankingController", null).AddComponent<RankingManager>();

		var orb = Sprite("Ball", null, 0.5f, 0.5f);
		var body = orb.AddComponent<Rigidbody2D>();
		body.mass = 1.5f;
		body.gravityScale = 0.4f;
		Box(orb, 0.5f, 0.5f, false);
		var collision = orb.AddComponent<CollisionController>();
		collision.scaleObject = Show(Sprite("Scale", orb, 0.5f, 0.5f));
		collision.ballObj = orb;
		collision.deathAnimator = Host.Prefab(Sprite("DeathEffect", null, 1f, 1f));
		var distance = orb.AddComponent<DistanceCounter>();

		ball.ballObject = orb;
		ball.scaleObject = collision.scaleObject;
		ball.intensObject = Show(Sprite("Glow", null, 2f, 2f));
		// Named after their colours, in changeLightColor's order.
		var colors = new[] { "blue", "pink", "yellow", "red", "orange", "green" };
		ball.lightSprites = colors.Select(color => Blank("light_" + color, 0.5f, 0.5f)).ToList();
		ball.lightScaleSprites = colors.Select(color => Blank("lightScale_" + color, 0.5f, 0.5f)).ToList();

		var hud = Make("HUD", null);
		Show(Sprite("startFadeoutImage", hud, 6f, 10f));
		Widget("lineButton", Widget("socialMenu", hud));
		Widget("musicButton", Widget("settingsScreen", hud));
		foreach (string panel in new[] { "pauseTimerObj", "pauseImage", "newBestScoreText", "gameoverText", "res_new_b_score" })
			Widget(panel, hud).SetActive(false);
		Fill(hud.AddComponent<HUDContoller>(), hud);
		Fill(ball, hud);
		Fill(distance, hud);
		var settings = Make("Settings", null);
		Fill(settings.AddComponent<SettingSceneController>(), settings);

		var map = Make("Map", null).AddComponent<MapController>();
		map.caveSprite = Blank("cave", 68f, 10f);
		map.mapList = new[] { "easy_1", "easy_2", "easy_3", "normal_1", "normal_2", "normal_3", "normal_4", "normal_5", "normal_6", "hard_1", "hard_2" }
			.Select(name => Section("stage_" + name, map.caveSprite)).ToList();

		var bar = Sprite("Bar", null, 0.5f, 20f);
		bar.transform.position = new Vector3(8f, 0f);
		Box(bar, 0.5f, 20f, true);
		bar.AddComponent<Rigidbody2D>().isKinematic = true;
		bar.AddComponent<BarCollider>();

		var lights = Make("Lights", null).AddComponent<RandomLightController>();
		lights.barObject = bar;
		lights.lightObjects = colors.Select(color =>
		{
			var light = Sprite("light_" + color, null, 0.5f, 0.5f);
			light.tag = "enemy_" + color;
			light.AddComponent<Rigidbody2D>().isKinematic = true;
			Box(light, 0.5f, 0.5f, true);
			light.AddComponent<RandomLightMover>();
			return Host.Prefab(light);
		}).ToList();
	}

	/// <summary>A cave section: the open cave is narrower on normal and hard ones.</summary>
	static GameObject Section(string name, UnityEngine.Sprite cave)
	{
		float open = name.Contains("easy") ? 4f : name.Contains("normal") ? 3.5f : 3f;
		var section = Make(name, null);
		section.tag = "stage";
		section.AddComponent<SpriteRenderer>().sprite = cave;
		section.AddComponent<Rigidbody2D>().isKinematic = true;
		section.AddComponent<BgScroller>();
		Box(section, 68f, 10f, true);
		var spawn = Make("spawn_collider", section);
		spawn.tag = "spawn_collider";
		spawn.AddComponent<SpriteRenderer>().sprite = Blank("spawn", 68f, 2f * open);
		Box(spawn, 68f, 2f * open, true);
		foreach (float side in new[] { 1f, -1f })
		{
			var wall = Make("wall", section);
			wall.tag = "wall";
			wall.transform.localPosition = new Vector3(0f, side * (5f + open) / 2f);
			Box(wall, 68f, 5f - open, true);
		}
		for (int x = -34; x < 34; x++)
		{
			var marker = Make("marker", section);
			marker.tag = "distance_points";
			marker.transform.localPosition = new Vector3(x, 0f);
			Box(marker, 0.1f, 2f * open, true);
		}
		return Host.Prefab(section);
	}

	static GameObject Make(string name, GameObject parent)
	{
		var g = new GameObject(name);
		g.transform.parent = parent?.transform;
		return g;
	}

	static UnityEngine.Sprite Blank(string name, float width, float height) =>
		UnityEngine.Sprite.Create(new Texture2D((int)width, (int)height) { name = name }, new Rect(0f, 0f, width, height), new Vector2(0.5f, 0.5f), 1f);

	/// <summary>An object with a SpriteRenderer showing a blank sprite; missing art stays blank.</summary>
	static GameObject Sprite(string name, GameObject parent, float width, float height)
	{
		var g = Make(name, parent);
		g.AddComponent<SpriteRenderer>().sprite = Blank(name, width, height);
		return g;
	}

	static GameObject Show(GameObject g)
	{
		shown.Add(g);
		return g;
	}

	static void Box(GameObject g, float width, float height, bool trigger)
	{
		var c = g.AddComponent<PolygonCollider2D>();
		c.isTrigger = trigger;
		c.points = new[] { new Vector2(-width / 2, -height / 2), new Vector2(width / 2, -height / 2), new Vector2(width / 2, height / 2), new Vector2(-width / 2, height / 2) };
	}

	/// <summary>Gives each unset GameObject, Text, Button and Sprite field a UI object or sprite named after it, as the editor does.</summary>
	static void Fill(Component script, GameObject parent)
	{
		foreach (var f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(script) == null))
		{
			if (f.FieldType == typeof(UnityEngine.Sprite)) f.SetValue(script, Blank(f.Name, 1f, 1f));
			if (f.FieldType != typeof(GameObject) && f.FieldType != typeof(Text) && f.FieldType != typeof(Button)) continue;
			string name = sameWidget.TryGetValue(f.Name, out string widget) ? widget : f.Name;
			var g = Widget(name, parent);
			if (f.FieldType == typeof(GameObject)) f.SetValue(script, g);
			else if (f.FieldType == typeof(Text)) f.SetValue(script, g.GetComponent<Text>() ?? g.AddComponent<Text>());
			else
			{
				if (g.GetComponent<Image>() == null) g.AddComponent<Image>();
				f.SetValue(script, g.GetComponent<Button>() ?? g.AddComponent<Button>());
			}
		}
	}

	static GameObject Widget(string name, GameObject parent)
	{
		var g = shown.FirstOrDefault(o => o != null && o.name == name);
		if (g == null) g = Show(Make(name, parent));
		return g;
	}

	/// <summary>A UI button: calls the public method on the live component, as in "HUDContoller.setStartButtonTap".</summary>
	public static bool Click(string button)
	{
		string[] parts = button.Split('.');
		var target = Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Component>()).FirstOrDefault(c => c.GetType().Name == parts[0]);
		var method = target?.GetType().GetMethod(parts.Length > 1 ? parts[1] : "", BindingFlags.Public | BindingFlags.Instance, new System.Type[0]);
		if (method == null) return false;
		method.Invoke(target, null);
		return true;
	}

	/// <summary>The screen: scene, orb (sprite and aura), cave section, shown panels, buttons and sprites (with the alpha of those that fade), light orbs, texts, music and sounds.</summary>
	public static string Describe()
	{
		shown.RemoveAll(g => g == null);
		var s = new StringBuilder("scene: " + Application.loadedLevelName);
		var orb = GameObject.Find("Ball");
		if (orb != null)
		{
			s.Append("  orb: " + (Vector2)orb.transform.position + " sprite " + orb.GetComponent<SpriteRenderer>().sprite.name);
			s.Append($" aura {orb.GetComponent<CollisionController>().scaleObject.transform.localScale.x:0.00}");
			var section = Host.objects.FirstOrDefault(o => o.tag == "stage" && System.Math.Abs(o.transform.position.x - orb.transform.position.x) <= o.GetComponent<SpriteRenderer>().bounds.size.x / 2);
			var walls = section?.transform.Cast<Transform>().Where(t => t.tag == "wall").Select(t => t.GetComponent<Collider2D>().bounds).ToList();
			if (walls != null) s.Append($"\ncave: {section.name} open from {walls.Min(b => b.max.y):0.00} to {walls.Max(b => b.min.y):0.00}");
		}
		s.Append("\nshown:");
		foreach (var g in shown.Where(g => g.activeInHierarchy).Concat(Host.objects.Where(o => o.name == "DeathEffect(Clone)")))
		{
			s.Append(' ').Append(g.name);
			float alpha = g.GetComponent<SpriteRenderer>()?.material.color.a ?? g.GetComponent<Text>()?.material.color.a ?? 1f;
			if (alpha < 1f || g.GetComponent<SpriteRenderer>() != null) s.Append($"(alpha {alpha:0.00})");
			if (g.GetComponent<Image>()?.sprite is UnityEngine.Sprite sprite) s.Append("[" + sprite.name + "]");
		}
		s.Append("\nlight orbs:");
		foreach (var light in Host.objects.Where(o => o.tag.StartsWith("enemy"))) s.Append(" " + light.tag.Replace("enemy_", "") + " " + (Vector2)light.transform.position);
		s.Append("\ntexts:");
		foreach (var t in shown.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Text>()).Where(t => t != null && t.text != ""))
			s.Append(" " + t.gameObject.name + "=\"" + t.text + "\"");
		// Looping music plays on; a one-shot clip has ended by the next screen.
		var music = new StringBuilder("\nmusic:");
		var sounds = new StringBuilder("\nsounds:");
		foreach (var f in typeof(AudioController).GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(AudioSource)))
			if (f.GetValue(null) is AudioSource a && a != null && a.isPlaying)
			{
				(a.loop ? music : sounds).Append(' ').Append(f.Name);
				if (!a.loop) a.Stop();
			}
		s.Append(music).Append(sounds);
		return s.Append('\n').ToString();
	}
}
