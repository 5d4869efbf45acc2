/*
 * Shows the platform achievements screen on click, first reporting every locally achieved
 * achievement; if the user isn't signed in, it signs in first and does both only if that succeeds.
 */
using UnityEngine;
using GooglePlayGames.BasicApi;

public class AchButtonHandler : ButtonHandler {

	public override void onButtonPressed ()
	{
	}
	
	public override void onButtonClicked() {
		if (Social.localUser.authenticated) {
						GooglePlayGamesController.UpdateOnlineAchievements ();
						Social.ShowAchievementsUI ();
				} else {
						Social.localUser.Authenticate ((bool success) => {
								if (success) {
					
										GooglePlayGamesController.UpdateOnlineAchievements ();
										Social.ShowAchievementsUI ();
					
								}
						});
				}

	}

	public override void onButtonReleased ()
	{
	}
}
