// A replacement for the outside sign-in and social plugin (Play Games, Facebook, Twitter), with
// only the calls the game makes. No network here: sign-in succeeds, a submitted score is kept as
// that leaderboard's best, and the dialogs print what they would show.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public class GPGManager
	{
		public static event Action<string> authenticationSucceededEvent;
		/// <summary>
		/// In this stub nothing ever raises this event or submitScoreFailedEvent, since sign-in and
		/// score submission always succeed here; the real plugin raises them when sign-in or a
		/// score submission fails.
		/// </summary>
		public static event Action<string> authenticationFailedEvent;
		public static event Action<string, string> submitScoreFailedEvent;
		public static event Action<string, Dictionary<string, object>> submitScoreSucceededEvent;

		internal static void OnAuthenticationSucceeded(string playerId)
		{
			if (authenticationSucceededEvent != null)
				authenticationSucceededEvent(playerId);
		}

		internal static void OnSubmitScoreSucceeded(string leaderboardId, Dictionary<string, object> report)
		{
			if (submitScoreSucceededEvent != null)
				submitScoreSucceededEvent(leaderboardId, report);
		}
	}

	public class PlayGameServices
	{
		static bool signedIn;
		static Dictionary<string, long> best = new Dictionary<string, long>();

		public static void authenticate()
		{
			signedIn = true;
			Debug.Log("Play Games: signed in as player");
			GPGManager.OnAuthenticationSucceeded("player");
		}

		public static bool isSignedIn()
		{
			return signedIn;
		}

		public static void submitScore(string leaderboardId, long score, string tag)
		{
			long old;
			bool newBest = !best.TryGetValue(leaderboardId, out old) || score > old;
			if (newBest)
				best[leaderboardId] = score;
			Debug.Log("Play Games: score " + score + " submitted to " + leaderboardId);

			Dictionary<string, object> report = new Dictionary<string, object>();
			report.Add("leaderboardId", leaderboardId);
			report.Add("score", score);
			report.Add("tag", tag);
			report.Add("newBest", newBest);
			report.Add("best", best[leaderboardId]);
			GPGManager.OnSubmitScoreSucceeded(leaderboardId, report);
		}

		public static void showLeaderboards()
		{
			Debug.Log("Play Games: leaderboards");
			if (best.Count == 0)
				Debug.Log("  (no scores yet)");
			foreach (KeyValuePair<string, long> entry in best)
				Debug.Log("  " + entry.Key + ": best " + entry.Value);
		}
	}

	public class FacebookAndroid
	{
		static bool session;

		public static bool isSessionValid()
		{
			return session;
		}

		public static void loginWithReadPermissions(string[] permissions)
		{
			session = true;
			Debug.Log("Facebook: logged in with " + string.Join(", ", permissions));
		}

		public static void showFacebookShareDialog(Dictionary<string, object> parameters)
		{
			Debug.Log("Facebook: share dialog");
			foreach (KeyValuePair<string, object> entry in parameters)
				Debug.Log("  " + entry.Key + ": " + entry.Value);
		}
	}

	public class TwitterAndroid
	{
		public static void showLoginDialog(bool useExternalBrowser)
		{
			Debug.Log("Twitter: login dialog" + (useExternalBrowser ? " (browser)" : ""));
		}
	}
}
