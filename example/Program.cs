// The example: plays Unity's part in a short play-through of both games and prints what the scripts show
// and save. `dotnet run --project example [level]`: the level tapped on the grid and on the map, 1 by
// default. All it prints is computed by the scripts in src/.
using System;
using System.Linq;
using UnityEngine;

public static class Program {
	static int seen;

	public static void Main(string[] args) {
		int level = args.Length > 0 ? int.Parse(args[0]) : 1;
		Engine.Reset();
		Engine.echo = true;
		Shooter(level);
		Hunting(level);
	}

	static void Say(string line) { Console.WriteLine(line); }

	/// <summary>The levels loaded since the last call.</summary>
	static void Loaded() {
		Say("  loaded: " + (Engine.loaded.Count > seen ? string.Join(", ", Engine.loaded.Skip(seen)) : "nothing"));
		seen = Engine.loaded.Count;
	}

	static void Shooter(int level) {
		Say("== Shooter: level grid, first launch");
		Scenes.LevelGrid();
		Engine.Step();
		Say("  level_comp " + PlayerPrefs.GetInt("level_comp") + "; open: " +
			string.Join(" ", Enumerable.Range(1, 10).Where(n => Scenes.Get<GUITexture>(n.ToString()).texture == Scenes.Unlocked)));
		Say("tap level " + level);
		if (level <= 10) Scenes.Tap(level.ToString());
		Loaded();
		if (Application.loadedLevelName != "LoadingScene5") return;
		Say("  LevelNumber " + PlayerPrefs.GetInt("LevelNumber"));
		Manager manager = Mission();
		Say("kill zombies");
		for (int kills = 0; kills < 100 && !Scenes.Get("LevelComplete").activeSelf; kills++) {
			Scenes.Get("Game Manager").SendMessage("CalculateDeadZombies", 1);
			Engine.Step();
			Say("  kills " + manager.target.text + ", score " + manager.scorePointsText.text);
		}
		Say("  LevelComplete shown; timeScale " + Time.timeScale + "; level_comp " + PlayerPrefs.GetInt("level_comp") +
			"; BestKill " + PlayerPrefs.GetInt("BestKill") + "; ScorePoints " + PlayerPrefs.GetInt("ScorePoints"));
		Say("  ads shown: " + string.Join(", ", Engine.ads));
		Say("tap btnNext");
		Scenes.Tap("LevelComplete/btnNext");
		Say("  LevelNumber " + PlayerPrefs.GetInt("LevelNumber") + "; timeScale " + Time.timeScale);
		Loaded();
		Mission();
	}

	static Manager Mission() {
		Say("== Shooter: GamePlay, as LoadingScene5 loads it");
		Manager manager = Scenes.GamePlay();
		Engine.Step();
		Say("  hint \"" + manager.hint.text + "\" shown " + manager.Hint.activeSelf + "; target " + manager.target.text +
			"; hood on " + Scenes.Get("Joystick").activeSelf);
		Engine.Run(3);
		Say("  after 3 s: enemies spawned " + GameObject.FindGameObjectsWithTag("Enemy").Length);
		Engine.Run(6);
		Say("  after 9 s: movement hint " + manager.MovementHint.activeSelf + ", hood on " + Scenes.Get("Joystick").activeSelf +
			", clock " + (manager.time.text ?? "frozen"));
		Engine.Run(7);
		Say("  after 16 s: clock " + manager.time.text);
		return manager;
	}

	static void Hunting(int level) {
		Say("== Hunting: level map");
		Scenes.Map();
		Engine.Step();
		Say("  menu music playing " + Scenes.Get<AudioSource>("MenuMusic").isPlaying);
		Say("tap Level" + level);
		if (level <= 12) Scenes.Tap("Level" + level);
		Say("  cur_level " + MapView.cur_level);
		Loaded();
		if (!Application.loadedLevelName.StartsWith("lvelno_")) return;
		Say("== Hunting: " + Application.loadedLevelName);
		Timer timer = Scenes.Hunt();
		Engine.Step();
		Say("  hint \"" + timer.lvlhint.text + "\"; player at " + timer.Player.transform.position + "; music playing " +
			Scenes.Get<AudioSource>("Music").isPlaying);
		Engine.Run(3.5f);
		Say("  after the hint: HUD shown " + timer.hud.activeSelf + "; clock " + timer.time.text + "; target " + timer.target.text);
		int total = int.Parse(timer.target.text.Split('/')[1]);
		while (timer.cur_target < total) {
			timer.cur_target++;
			Engine.Step();
			Say("  animal hit " + timer.cur_target + " of " + total);
		}
		Engine.Run(2.5f);
		Say("  level complete shown " + timer.levelcomplete.activeSelf + "; cur_level " + MapView.cur_level + "; level_" +
			MapView.cur_level + " " + PlayerPrefs.GetInt("level_" + MapView.cur_level) + "; levels " + PlayerPrefs.GetInt("levels"));
	}
}
