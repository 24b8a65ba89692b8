// The host's part, used by the example and the tests: builds the objects that the game's scenes hold,
// with the names, tags and fields that the scripts look for, as Unity would from the scene files.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	public static readonly Texture2D Normal = new Texture2D { name = "normal" }, Pressed = new Texture2D { name = "pressed" },
		Unlocked = new Texture2D { name = "unlocked" }, Locked = new Texture2D { name = "locked" };
	public static readonly AudioClip Click = new AudioClip { name = "click" };
	static readonly Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();
	static int cells;

	/// <summary>An object of the scene by name, or "parent/name".</summary>
	public static GameObject Get(string path) { return made[path]; }
	public static T Get<T>(string path) { return made[path].GetComponent<T>(); }

	public static GameObject Make(string name, GameObject parent = null, bool active = true) {
		GameObject g = new GameObject(name);
		g.SetActive(active);
		if (parent) g.transform.parent = parent.transform;
		made[parent ? parent.name + "/" + name : name] = g;
		return g;
	}

	public static T Make<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() {
		return Make(name, parent, active).AddComponent<T>();
	}

	/// <summary>A GUITexture button in a cell of its own, 100 pixels wide, on the bottom row.</summary>
	public static GUITexture Button(string name, GameObject parent = null) {
		GUITexture t = Make<GUITexture>(name, parent);
		t.pixelInset = new Rect(cells++ * 100, 0, 90, 90);
		return t;
	}

	/// <summary>A finger put down and lifted in the middle of the button.</summary>
	public static void Tap(string path) {
		Rect r = Get<GUITexture>(path).pixelInset;
		Engine.Tap(r.x + r.width / 2, r.y + r.height / 2);
	}

	static void Begin() {
		Engine.NewScene();
		made.Clear();
		cells = 0;
	}

	/// <summary>Shooter: the level selection grid, buttons "1" to "10".</summary>
	public static void LevelGrid() {
		Begin();
		for (int n = 1; n <= 10; n++) {
			load_levels l = Button(n.ToString()).gameObject.AddComponent<load_levels>();
			l.unlocked = Unlocked;
			l.locked = Locked;
			l.text = Make("Loading", l.gameObject);
		}
	}

	/// <summary>Shooter: "Game Manager" with its five menus and their touch buttons, a camera and the music.</summary>
	public static DialogueBoxesInteraction Menus(bool mainMenuOpen) {
		Begin();
		Make<Camera>("Main Camera");
		Make<GameMusic>("Music").gameObject.AddComponent<AudioSource>();
		DialogueBoxesInteraction d = Make<DialogueBoxesInteraction>("Game Manager");
		string[] menus = { "PauseMenu", "GameOver", "LevelComplete", "MainMenu", "LevelSelection" };
		string[][] buttons = { new[] { "btnResume", "btnRetry", "btnMenu" }, new[] { "btnRetry", "btnMenu" },
			new[] { "btnNext", "btnRetry", "btnMenu" }, new[] { "btnPlay", "btnSound", "btnMusic", "btnRate", "btnMore" }, new[] { "btnBack" } };
		d.menus = menus.Select((m, i) => Make(m, null, mainMenuOpen && i == 3)).ToArray();
		for (int i = 0; i < menus.Length; i++) foreach (string b in buttons[i]) Control(b, d.menus[i]);
		return d;
	}

	static btnControls Control(string name, GameObject parent) {
		btnControls b = Button(name, parent).gameObject.AddComponent<btnControls>();
		b.btn_normal = Normal;
		b.btn_press = Pressed;
		b.btnSound = Click;
		b.cam = Get<Camera>("Main Camera");
		b.tag_num = name == "btnMusic" ? 1 : name == "btnSound" ? 2 : 0;
		return b;
	}

	/// <summary>Shooter: the mission scene "GamePlay", which LoadingScene5 loads.</summary>
	public static Manager GamePlay() {
		if (Application.loadedLevelName != "GamePlay") Application.LoadLevel("GamePlay");
		DialogueBoxesInteraction d = Menus(false);
		Manager m = d.gameObject.AddComponent<Manager>();
		m.dialogManager = d;
		Make<GoogleMobileAdsDemoScript>("Admob").gameObject.tag = "Admob";
		Make<HoodControl>("Hood Controller").hood = new[] { Make("Joystick"), Control("btnPause", null).gameObject };
		m.scorePointsText = Make<Text>("Score");
		m.kills = Make<Text>("Kills");
		m.target = Make<Text>("Target");
		m.time = Make<Text>("Time");
		m.health = Make<Slider>("Health");
		m.Hint = Make("Hint", null, false);
		m.hint = Make<Text>("HintText", m.Hint);
		m.Weapon = Make("Weapon");
		m.MovementHint = Make("MovementHint", null, false);
		m.TouchHint = Make("TouchHint", null, false);
		m.Levels = Enumerable.Range(1, 8).Select(n => Make("Level" + n, null, false)).ToArray();
		Make<spwan>("Spawner").enemies = new[] { Make("Zombie", null, false) };
		return m;
	}

	/// <summary>Hunting: the level map, buttons "Level1" to "Level12", with the menu music.</summary>
	public static void Map() {
		Begin();
		Make<GameMusic>("MenuMusic").gameObject.AddComponent<AudioSource>();
		GameObject loading = Make("Loading", null, false);
		for (int n = 0; n < 12; n++) {
			GUITexture t = Button("Level" + (n + 1));
			t.gameObject.AddComponent<AudioSource>();
			MapView v = t.gameObject.AddComponent<MapView>();
			v.BtnType = (MapView.LEVELBtn)n;
			v.level = t;
			v.click = Click;
			v.Loading = loading;
		}
	}

	/// <summary>Hunting: a round's scene (lvelno_1 or lvelno_2) with its Timer, music and animals.</summary>
	public static Timer Hunt() {
		Begin();
		Make<GameMusic>("Music").gameObject.AddComponent<AudioSource>();
		Timer t = Make<Timer>("Timer");
		t.gameObject.AddComponent<AudioSource>();
		t.Player = Make("Player");
		t.gameover = Make("GameOver", null, false);
		t.levelcomplete = Make("LevelComplete", null, false);
		t.hint = Make("Hint");
		t.hud = Make("HUD");
		t.lvlhint = Make<GUIText>("LevelHint", t.hint);
		t.time = Make<GUIText>("Time", t.hud);
		t.target = Make<GUIText>("Target", t.hud);
		t.pause = Make<GUITexture>("Pause");
		t.hit = Make<GUITexture>("Hit");
		t.hit.enabled = false;
		t.attack = new AudioClip { name = "attack" };
		t.anipos = Enumerable.Range(0, 5).Select(i => new Vector3(100 * i, 0, 50 * i)).ToArray();
		t.Bear = Herd("Bear");
		t.Boar = Herd("Boar");
		t.Stag = Herd("Stag");
		t.Wolf = Herd("Wolf");
		t.RHINO = Herd("Rhino");
		return t;
	}

	static GameObject[] Herd(string kind) {
		return Enumerable.Range(1, 6).Select(i => Make(kind + i, null, false)).ToArray();
	}
}
