// Stand-in for the Lobi SDK (Kayac.Lobi.SDK): an in-memory ranking and a frame counter for recording.
// The game's server is not rebuilt; answers go back through GameObject.Find(name).SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Kayac.Lobi.SDK
{
	public static class LobiCoreAPIBridge
	{
		internal static string account;

		public static void SignupWithBaseName(string gameObjectName, string callbackMethodName, string baseName)
		{
			account = baseName;
			Answer(gameObjectName, callbackMethodName, "{\"signup\":\"" + baseName + "\"}");
		}

		internal static void Answer(string gameObjectName, string callbackMethodName, string message) =>
			GameObject.Find(gameObjectName)?.SendMessage(callbackMethodName, message);
	}

	public static class LobiRankingAPIBridge
	{
		internal static Dictionary<string, Dictionary<string, long>> rankings = new Dictionary<string, Dictionary<string, long>>();

		public static void SendRanking(string gameObjectName, string callbackMethodName, string rankingId, long score)
		{
			string name = LobiCoreAPIBridge.account;
			if (name == null)
			{
				LobiCoreAPIBridge.Answer(gameObjectName, callbackMethodName, "{\"error\":\"no account\"}");
				return;
			}
			if (!rankings.TryGetValue(rankingId, out var ranking)) rankings[rankingId] = ranking = new Dictionary<string, long>();
			ranking[name] = Math.Max(score, ranking.TryGetValue(name, out long best) ? best : 0);
			LobiCoreAPIBridge.Answer(gameObjectName, callbackMethodName, "{\"ranking\":\"" + rankingId + "\",\"best\":" + ranking[name] + "}");
		}
	}

	public static class LobiRankingBridge
	{
		public static void PresentRanking()
		{
			Console.WriteLine("[Ranking]" + (LobiRankingAPIBridge.rankings.Count == 0 ? " no scores yet" : ""));
			foreach (var ranking in LobiRankingAPIBridge.rankings)
			{
				int place = 0;
				foreach (var entry in ranking.Value.OrderByDescending(e => e.Value))
					Console.WriteLine("  " + ranking.Key + " " + ++place + ". " + entry.Key + " " + entry.Value);
			}
		}
	}

	public static class LobiRec
	{
		public static int preparedFrames;
		public static void CameraPreRender() => preparedFrames++;
	}
}
