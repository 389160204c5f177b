// Stand-in for Unity's Social API on Game Center: no sign-in service is reached; a local player
// signs in, and the leaderboards live in memory.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

namespace UnityEngine
{
	public static class Social
	{
		public static LocalUser localUser = new LocalUser();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!localUser.authenticated)
			{
				callback(false);
				return;
			}
			if (!GameCenterPlatform.boards.ContainsKey(board))
				GameCenterPlatform.boards[board] = new Dictionary<string, long>();
			Dictionary<string, long> scores = GameCenterPlatform.boards[board];
			scores[localUser.userName] = Math.Max(score, scores.GetValueOrDefault(localUser.userName));
			callback(true);
		}

		public static void ShowLeaderboardUI()
		{
			foreach (KeyValuePair<string, Dictionary<string, long>> board in GameCenterPlatform.boards)
				foreach (KeyValuePair<string, long> score in board.Value)
					Console.WriteLine("leaderboard " + board.Key + ": " + score.Key + " " + score.Value);
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public class LocalUser
	{
		public string userName = "local player";
		public bool authenticated;

		public void Authenticate(Action<bool> callback)
		{
			// Sign-in succeeds at once here with no platform call; in Unity the result comes back
			// from the platform and can be a failure.
			authenticated = true;
			callback(true);
		}
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public static class GameCenterPlatform
	{
		public static Dictionary<string, Dictionary<string, long>> boards = new Dictionary<string, Dictionary<string, long>>();
	}
}
