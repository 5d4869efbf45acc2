// Stand-in for Google Play Games (sign-in, leaderboards, achievements), which can't be had here.
// Activate makes it the platform that UnityEngine.Social hands on to; it keeps what the game
// reports while the user is signed in, and its boards and achievement list print what it kept,
// under a heading line.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {

	public class PlayGamesPlatform : ISocialPlatform, ILocalUser {

		public static bool DebugLogEnabled;
		/// <summary>
		/// The start's setting: sign-in succeeds unless it is set.
		/// </summary>
		public static bool signInFails;
		public static PlayGamesPlatform Instance = new PlayGamesPlatform ();

		bool signedIn;
		Dictionary<string, long> scores = new Dictionary<string, long> ();
		List<string> unlocked = new List<string> ();

		public static PlayGamesPlatform Activate () {
			Social.Active = Instance;
			return Instance;
		}

		/// <summary>
		/// The platform is its own local user.
		/// </summary>
		public ILocalUser localUser { get { return this; } }

		public bool authenticated { get { return signedIn; } }

		public void Authenticate (Action<bool> callback) {
			signedIn = !signInFails;
			callback (signedIn);
		}

		/// <summary>
		/// Keeps the highest score reported for each board.
		/// </summary>
		public void ReportScore (long score, string board, Action<bool> callback) {
			if (signedIn && (!scores.ContainsKey (board) || score > scores[board])) {
				scores[board] = score;
			}
			callback (signedIn);
		}

		public void ReportProgress (string achievementID, double progress, Action<bool> callback) {
			if (signedIn && progress >= 100 && !unlocked.Contains (achievementID)) {
				unlocked.Add (achievementID);
			}
			callback (signedIn);
		}

		public void ShowLeaderboardUI () {
			Console.WriteLine ("Leaderboards:");
			foreach (KeyValuePair<string, long> board in scores) {
				Console.WriteLine ("  " + board.Key + ": " + board.Value);
			}
		}

		public void ShowAchievementsUI () {
			Console.WriteLine ("Achievements:");
			foreach (string achievementID in unlocked) {
				Console.WriteLine ("  " + achievementID);
			}
		}
	}
}
