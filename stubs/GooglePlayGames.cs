// Stand-in for the Play Games sign-in and leaderboard service (GooglePlayGames). Nobody can sign in
// here: Activate routes nothing anywhere, and each UI request is printed and goes no further.
using UnityEngine;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

		public static void Activate() { Debug.Log("[play games] activated"); }

		public void ShowLeaderboardUI(string leaderboardId) { Debug.Log("[play games] show leaderboard " + leaderboardId + ": not signed in"); }
	}
}
