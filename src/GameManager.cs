/*
 * Shows a result panel by activating it. Each init method needs its panel field set first, or it
 * throws on null.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	public GameObject level_comp_panel;
	public GameObject level_failed_panel;
	public GameObject game_comp_panel;

	public void init_level_comp () {
		level_comp_panel.SetActive(true);
	}
	public void init_level_failed () {
		level_failed_panel.SetActive(true);
	}
	public void init_game_comp () {
		game_comp_panel.SetActive(true);
	}
}
