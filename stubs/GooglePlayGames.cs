// A plain stand-in for the Google Play Games sign-in and leaderboard service, which can't be had
// here: a local player signs in at once, and each leaderboard keeps the best score reported to it.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();
		readonly Dictionary<string, long> mBoards = new Dictionary<string, long>();

		/// <summary>Makes this the platform that Social answers through.</summary>
		public static void Activate() { Social.Active = Instance; }

		public ILocalUser localUser { get { return this; } }

		public bool authenticated { get; private set; }

		public string userName { get { return authenticated ? "LocalPlayer" : ""; } }

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			mBoards[board] = Math.Max(score, mBoards.GetValueOrDefault(board));
			callback(true);
		}

		public void ShowLeaderboardUI()
		{
			Console.WriteLine("Leaderboard shown");
			foreach (var lBoard in mBoards)
			{
				Console.WriteLine("Leaderboard " + lBoard.Key + ": " + userName + " " + lBoard.Value);
			}
		}
	}
}
