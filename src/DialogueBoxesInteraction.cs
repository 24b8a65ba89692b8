using UnityEngine;

/// <summary>
/// Shows and hides the menus by number, on "Game Manager": 1 pause "PauseMenu", 2 "GameOver",
/// 3 "LevelComplete", 4 "MainMenu", 5 level selection.
/// </summary>
public class DialogueBoxesInteraction : MonoBehaviour {
	public GameObject[] menus;

	public void LoadMenu (int menu) {
		menus[menu - 1].SetActive(true);
	}

	public void UnLoadMenu (int menu) {
		menus[menu - 1].SetActive(false);
	}

	/// <summary>
	/// Manager's dialogs: 1 is game over (menu 2), 2 is level complete (menu 3).
	/// </summary>
	public void LoadDialogScreen (int dialog) {
		LoadMenu(dialog + 1);
	}
}
