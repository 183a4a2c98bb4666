/*
 * Holds the level number and score. On every call, save_progress raises the stored unlocked level
 * to current_lvl+1 if it is lower, and adds current_score to the saved total.
 */
using UnityEngine;

public class Save_score : MonoBehaviour {
	public int current_lvl = 1;
	public int current_score;
	public bool level_comp;
	public bool level_failed;

	public void save_progress () {
		if(PlayerPrefs.GetInt("unlocked_lvl") < current_lvl+1)
		{
			PlayerPrefs.SetInt("unlocked_lvl", current_lvl+1);
		}
		PlayerPrefs.SetInt("total_score", PlayerPrefs.GetInt("total_score")+current_score);
	}
}
