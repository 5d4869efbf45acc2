/*
 * Shows the leaderboard screen on click after reporting the stored best score and time. It signs
 * the user in first if needed and does both only if sign-in succeeds.
 */
using UnityEngine;
using GooglePlayGames.BasicApi;

public class ScoreButtonHandler : ButtonHandler {

	public override void onButtonClicked() {
		if (Social.localUser.authenticated) {
						GooglePlayGamesController.UpdateOnlineScore ();
						Social.ShowLeaderboardUI ();
				} else {
						Social.localUser.Authenticate ((bool success) => {
								if (success) {
					
										GooglePlayGamesController.UpdateOnlineScore ();
										Social.ShowLeaderboardUI ();
					
								}
						});
				}
	}

	public override void onButtonPressed ()
	{
	}

	public override void onButtonReleased ()
	{
	}
}
