// The start: does the Unity player's part. It builds and registers the scenes, starts SplashScene and
// runs frames from commands typed one a line; after each it prints the screen.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	const string Usage = "commands: wait S | hold S | touch | click Component.method | quit";

	public static void Main(string[] args)
	{
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			switch (args[i])
			{
				case "--language": Host.language = Enum.Parse<SystemLanguage>(args[i + 1], true); break;
				case "--device": Host.deviceModel = args[i + 1]; break;
				case "--installed": NativeWrapper.installedApps = args[i + 1].Split(','); break;
				case "--data": Host.dataPath = args[i + 1]; break;
				default: Console.WriteLine("options: --language NAME --device MODEL --installed app,app --data DIR"); return;
			}
		}
		Scenes.Register();
		Application.LoadLevel("SplashScene");
		Host.Step();
		Console.Write(Scenes.Describe());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			if (words[0] == "quit") return;
			try
			{
				switch (words[0])
				{
					case "wait": Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
					case "hold":
						Host.Press();
						Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
						Host.Release();
						Host.Step();
						break;
					case "touch": Host.Touch(); Host.Step(); break;
					case "click":
						if (Scenes.Click(words[1])) Host.Step();
						else Console.WriteLine("no live button " + words[1]);
						break;
					default: Console.WriteLine(Usage); break;
				}
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
			{
				Console.WriteLine(Usage);
			}
			catch (System.Reflection.TargetInvocationException e)
			{
				Console.WriteLine("Error: " + e.InnerException);
			}
			Console.Write(Scenes.Describe());
		}
	}
}
