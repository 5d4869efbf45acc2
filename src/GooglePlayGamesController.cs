/*
 * Keeps the best score and best time in PlayerPrefs under the two leaderboard IDs, holds the list
 * of local achievements, and reports both through Unity's Social API. Start seeds both keys with 0
 * if absent and then builds the achievement list, so the achievement methods need Start to have
 * run first. InfoPanelController records new bests and updates achievements locally after a run,
 * while the score and achievement buttons push them online.
 */
using UnityEngine;
using System.Collections.Generic;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public class GooglePlayGamesController : MonoBehaviour {
	

	public static List<GoogleAchievement> achievementList;
	public static string LEAD_SCORE_LEADERBOARD = "YOUR_SCORE_LEADERBOARD_ID";
	public static string LEAD_TIME_LEADERBOARD = "YOUR_TIME_LEADERBOARD_ID";
	public static string ACH_LAST_FOR_030 = "YOUR_ACHIEVEMENT_LAST_030_ID";
	public static string ACH_LAST_FOR_1_MIN = "YOUR_ACHIEVEMENT_LAST_1_MIN_ID";
	public static string ACH_LAST_FOR_5_MIN = "YOUR_ACHIEVEMENT_LAST_5_MIN_ID";
	public static string ACH_DESTROY_10_SATELLITES = "YOUR_ACHIEVEMENT_DESTROY_10_ID";
	public static string ACH_DESTROY_20_SATELLITES = "YOUR_ACHIEVEMENT_DESTROY_20_ID";
	public static string ACH_DESTROY_50_SATELLITES = "YOUR_ACHIEVEMENT_DESTROY_50_ID";


	void Start () {
		if (!PlayerPrefs.HasKey(LEAD_SCORE_LEADERBOARD)) {
			PlayerPrefs.SetInt (LEAD_SCORE_LEADERBOARD, 0);	
			Debug.Log("Score key created");
		}

		if (!PlayerPrefs.HasKey(LEAD_TIME_LEADERBOARD)) {
			PlayerPrefs.SetInt (LEAD_TIME_LEADERBOARD, 0);
			Debug.Log("Time key created");
		}
		CreateAchievements ();
	}


	private static void CreateAchievements ()
	{
		achievementList = new List<GoogleAchievement> ();

		// Time thresholds are in seconds (30, 60, 300) and score thresholds are score points (10,
		// 20, 50), matching how GoogleAchievement reads each value type.
		achievementList.Add (new GoogleAchievement (ACH_LAST_FOR_030, 30, GoogleAchievement.ValueType.TIME));
		achievementList.Add (new GoogleAchievement (ACH_LAST_FOR_1_MIN, 60, GoogleAchievement.ValueType.TIME));
		achievementList.Add (new GoogleAchievement (ACH_LAST_FOR_5_MIN, 300, GoogleAchievement.ValueType.TIME));
		achievementList.Add (new GoogleAchievement (ACH_DESTROY_10_SATELLITES, 10, GoogleAchievement.ValueType.SCORE));
		achievementList.Add (new GoogleAchievement (ACH_DESTROY_20_SATELLITES, 20, GoogleAchievement.ValueType.SCORE));
		achievementList.Add (new GoogleAchievement (ACH_DESTROY_50_SATELLITES, 50, GoogleAchievement.ValueType.SCORE));
	}

	public static int GetBestTime ()
	{
		return PlayerPrefs.GetInt (LEAD_TIME_LEADERBOARD);
	}

	public static int GetBestScore ()
	{
		return PlayerPrefs.GetInt (LEAD_SCORE_LEADERBOARD);

	}


	public static void SetBestTime (int time)
	{
		if (isBestTime (time)) {
			PlayerPrefs.SetInt (LEAD_TIME_LEADERBOARD, time);
				}
	}

	public static void SetBestScore (int score)
	{
		if (isBestScore (score)) {
			
			PlayerPrefs.SetInt (LEAD_SCORE_LEADERBOARD, score);
		}
	
		}

	public static bool isBestTime (int time) {
		// The comparison is strictly greater, so tying the stored best is not a new record; with
		// the initial 0, any positive value is one.
		return time > GetBestTime ();
	}

	public static bool isBestScore (int score) {
		return score > GetBestScore ();
	}
	
	public static void UpdateOnlineScore ()
	{

		// This reports the stored bests rather than the last run's values, and both callbacks
		// ignore the result.
		Social.ReportScore (GetBestScore (), LEAD_SCORE_LEADERBOARD, (bool success) =>{});
		Social.ReportScore (GetBestTime (), LEAD_TIME_LEADERBOARD, (bool success) =>{});
	}
	
	public static void UpdateAchievementsLocaly ()
	{
		foreach (GoogleAchievement a in GooglePlayGamesController.achievementList) {
			a.updateAchievementStatus();
		}

	}

	public static void UpdateOnlineAchievements() {
		foreach (GoogleAchievement a in GooglePlayGamesController.achievementList) {
						if (a.achieved) {
								// Only achieved entries are reported, each as full progress of
								// 100.
								Social.ReportProgress (a.id, 100.0, (bool success) => {
								});
						}
				}
	}
    

        
}
