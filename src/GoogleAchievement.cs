/*
 * One achievement with a threshold on either the score or the survival time in whole seconds. Its
 * unlocked state persists in PlayerPrefs under its id as 1 or 0.
 */
using UnityEngine;
using GooglePlayGames.BasicApi;

public class GoogleAchievement{
	public enum ValueType {SCORE, TIME};
	public string id;
	public int threshold;
	public ValueType valueType;
	public bool achieved;
	
	public GoogleAchievement(string id, int threshold, ValueType valueType)
	{
		this.id = id;
		this.threshold = threshold;
		this.achieved = loadAchievementStatus();
		this.valueType = valueType;

	}
	public void updateAchievementStatus ()
	{
		int value = -1;
		if (valueType.Equals(ValueType.SCORE))
		{
			value = GameCounterController.score;	
		}
		if (valueType.Equals(ValueType.TIME))
		{
			// The cast truncates, so 59.9 s counts as 59 and misses a threshold of 60.
			value = (int) GameController.timeSpan.TotalSeconds;
		}

		if (checkIfAchieved(value)) 
		{
			// This only ever sets achieved and saves it, never clears it.
			achieved = true;
			save();
		}
	}
	
	public bool checkIfAchieved(int value)
	{
		return (value >= threshold);
	}
	
	public bool loadAchievementStatus()
	{
		
		if (!PlayerPrefs.HasKey(id))
		{
			PlayerPrefs.SetInt(id, 0);	
		}

		return PlayerPrefs.GetInt(id) == 1;
		
	}
	public void save()
	{
		PlayerPrefs.SetInt(id, achieved ? 1 : 0);
	}
	
}
