/*
 * These tests drive the hunting game's menu buttons, sound toggle, level map and hunt round
 * through the shared engine, and check each outcome in the loaded scenes, saved prefs, played
 * clips and shown panels. Button helpers build a GUI texture with the needed parts wired in, and a
 * touch, a message or a timed run then feeds it input. Several tests set the static flags that
 * GameTest resets, so each test leans on that fresh start. Timings are checked by pairs of runs
 * that end just before and just after a step change.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Btn = Main_Menu.MAINMENUBtn;

public class HuntingTests : GameTest {
	/// <summary>
	/// Two distinct textures, so Assert.Same can tell which one the sound toggle shows.
	/// </summary>
	static readonly Texture2D On = new Texture2D(), Off = new Texture2D();

	/// <summary>
	/// The AudioSource is added before Main_Menu, so the button can find it for the click sound
	/// that the tests count.
	/// </summary>
	static Main_Menu MenuButton(Btn type) {
		GUITexture t = Scenes.Button("Button");
		t.gameObject.AddComponent<AudioSource>();
		Main_Menu b = t.gameObject.AddComponent<Main_Menu>();
		b.BtnType = type;
		b.replay = t;
		b.replay_tex = new[] { Scenes.Normal, Scenes.Pressed };
		b.click = Scenes.Click;
		return b;
	}

	[Fact]
	public void MenuButtonsHighlightOnPressAndActOnRelease() {
		MenuSound.is_Sound_On = true;
		MapView.cur_level = 1;
		Main_Menu b = MenuButton(Btn.RETRY);
		// A Began touch only swaps in the pressed texture and plays one click. The scene load
		// waits for the Ended touch.
		Touch(TouchPhase.Began, b.replay);
		Assert.Same(Scenes.Pressed, b.replay.texture);
		Assert.Single(b.GetComponent<AudioSource>().played);
		Assert.Empty(Engine.loaded);
		Touch(TouchPhase.Ended, b.replay);
		Assert.Same(Scenes.Normal, b.replay.texture);
		// Reuses one button and changes only its type. The expected loads pair up in order: RETRY
		// at level 1, then PLAY, NEXT, HOME and STORE.
		foreach (Btn type in new[] { Btn.PLAY, Btn.NEXT, Btn.HOME, Btn.STORE }) {
			b.BtnType = type;
			Touch(TouchPhase.Ended, b.replay);
		}
		Assert.Equal(new object[] { "lvelno_1", "MapView", "lvelno_1", "MainMenu", "Gallary" }, Engine.loaded);
		Engine.keys.Add(KeyCode.Escape);
		Engine.Step();
		Assert.True(Engine.quit);
	}

	[Fact]
	public void MenuButtonsHoverOnDesktopOnly() {
		MenuSound.is_Sound_On = true;
		Main_Menu b = MenuButton(Btn.PLAY);
		b.SendMessage("OnMouseEnter");
		Assert.Same(Scenes.Pressed, b.replay.texture);
		Assert.Single(b.GetComponent<AudioSource>().played);
		b.SendMessage("OnMouseExit");
		Assert.Same(Scenes.Normal, b.replay.texture);
		// Off the desktop the hover message is ignored, so the texture stays normal.
		Application.platform = RuntimePlatform.Android;
		b.SendMessage("OnMouseEnter");
		Assert.Same(Scenes.Normal, b.replay.texture);
	}

	[Fact]
	public void TheMapPlaysTheMenuMusicAndLoadsAnOpenLevel() {
		Scenes.Map();
		Engine.Step();
		Assert.True(Scenes.Get<AudioSource>("MenuMusic").isPlaying);
		// Level1 is open on a fresh install. The tap sets cur_level to 0, shows the Loading object
		// and loads "lvelno_2".
		Scenes.Tap("Level1");
		Assert.Equal(0, MapView.cur_level);
		Assert.True(Scenes.Get("Loading").activeSelf);
		Assert.Equal(new object[] { "lvelno_2" }, Engine.loaded);
	}

	[Fact]
	public void ALockedMapLevelLoadsNothingAndTheMusicStaysOff() {
		GameMusic.is_music_On = false;
		Scenes.Map();
		Scenes.Get<AudioSource>("MenuMusic").Play();
		Engine.Step();
		Assert.False(Scenes.Get<AudioSource>("MenuMusic").isPlaying);
		// Level3 is locked. The tap still sets cur_level to 2, but it shows no loading screen and
		// loads nothing.
		Scenes.Tap("Level3");
		Assert.Equal(2, MapView.cur_level);
		Assert.False(Scenes.Get("Loading").activeSelf);
		Assert.Empty(Engine.loaded);
	}

	[Fact]
	public void EachMapLevelLoadsTheSceneThatRetryLoadsForIt() {
		Scenes.Map();
		Main_Menu retry = MenuButton(Btn.RETRY);
		// Setting level_n to 1 opens map level n+1. Each pass adds the map's load at index 2n and
		// the retry's load at 2n+1, so 12 passes give 24 loads.
		for (int n = 0; n < 12; n++) {
			PlayerPrefs.SetInt("level_" + n, 1);
			Scenes.Tap("Level" + (n + 1));
			Touch(TouchPhase.Ended, retry.replay);
			Assert.Equal(Engine.loaded[2 * n + 1], Engine.loaded[2 * n]);
		}
		Assert.Equal(24, Engine.loaded.Count);
	}

	static MenuSound SoundButton() {
		GUITexture t = Scenes.Button("Sound");
		t.gameObject.AddComponent<AudioSource>();
		MenuSound m = t.gameObject.AddComponent<MenuSound>();
		m.menuSound = t;
		m.Sound_tex_on = new[] { On };
		m.Sound_tex_off = new[] { Off };
		m.click = Scenes.Click;
		// One frame runs the toggle's startup. A fresh install then turns sound on, even though
		// GameTest starts the flag off.
		Engine.Step();
		return m;
	}

	[Fact]
	public void TheSoundToggleStartsOnAndATouchTogglesIt() {
		MenuSound m = SoundButton();
		Assert.True(MenuSound.is_Sound_On);
		Assert.Same(On, m.menuSound.texture);
		Touch(TouchPhase.Began, m.menuSound);
		Assert.False(MenuSound.is_Sound_On);
		Assert.Same(Off, m.menuSound.texture);
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Touch(TouchPhase.Began, m.menuSound);
		Assert.True(MenuSound.is_Sound_On);
		Assert.Same(On, m.menuSound.texture);
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
	}

	[Fact]
	public void TheDesktopMouseUpShowsTheStateItSetsAndMobileIgnoresIt() {
		MenuSound m = SoundButton();
		// On the desktop each mouse-up flips the flag, and the "sound" pref stores the new state
		// as 1 or 0.
		m.SendMessage("OnMouseUp");
		Assert.False(MenuSound.is_Sound_On);
		Assert.Same(Off, m.menuSound.texture);
		m.SendMessage("OnMouseUp");
		Assert.Same(On, m.menuSound.texture);
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Application.platform = RuntimePlatform.IPhonePlayer;
		m.SendMessage("OnMouseUp");
		Assert.True(MenuSound.is_Sound_On);
	}

	/// <summary>
	/// The first step starts the round. The hint closes between 3.1 and 3.2 seconds, so 3.2 seconds
	/// leaves play running.
	/// </summary>
	static Timer RoundPastTheHint() {
		Timer t = Scenes.Hunt();
		Engine.Step();
		Engine.Run(3.2f);
		return t;
	}

	[Fact]
	public void AHuntShowsTheHintCountsDownAndCompletesTheLevel() {
		Timer t = Scenes.Hunt();
		Engine.Step();
		Assert.Equal("Kill 2 RHINOCEROS in 60 seconds", t.lvlhint.text);
		Assert.Equal(t.anipos[0], t.Player.transform.position);
		Assert.Equal(Quaternion.Euler(0, 260, 0), t.Player.transform.rotation);
		Assert.Equal(new[] { true, true, false }, t.RHINO.Take(3).Select(r => r.activeSelf));
		Assert.True(Scenes.Get<AudioSource>("Music").isPlaying);
		Assert.False(t.hud.activeSelf);
		// At 3.1 seconds the HUD is up and the hint is gone. After 0.5 seconds more, the clock
		// reads one second down from 60.
		Engine.Run(3.1f);
		Assert.True(t.hud.activeSelf);
		Assert.False(t.hint.activeSelf);
		Engine.Run(0.5f);
		Assert.Equal("00:59", t.time.text);
		Assert.Equal("0/2", t.target.text);
		// Reaching the target of 2 saves level_1 and levels within 1.9 seconds. The level-complete
		// panel appears only between 1.9 and 2.1 seconds.
		t.cur_target = 2;
		Engine.Run(1.9f);
		Assert.False(t.levelcomplete.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("level_1"));
		Assert.Equal(1, PlayerPrefs.GetInt("levels"));
		Engine.Run(0.2f);
		Assert.True(t.levelcomplete.activeSelf);
		Assert.Equal(1, MapView.cur_level);
	}

	[Fact]
	public void TimeUpEndsTheRoundOnceAndBlocksCompletion() {
		Timer t = RoundPastTheHint();
		Engine.Run(58.5f);
		Assert.False(t.gameover.activeSelf);
		// The 60-second clock runs out between 58.5 and 60.5 seconds of play, and the time-up
		// shows game over without playing the hit clip.
		Engine.Run(2);
		Assert.True(t.gameover.activeSelf);
		Assert.Empty(t.GetComponent<AudioSource>().played);
		t.cur_target = 2;
		// Once game over has shown, a met target and a later is_Timeup add no completion and no
		// sound.
		Timer.is_Timeup = true;
		Engine.Run(3);
		Assert.False(t.levelcomplete.activeSelf);
		Assert.Empty(t.GetComponent<AudioSource>().played);
	}

	[Fact]
	public void AnAttackFlashesTheHitAndShowsGameOverASecondLater() {
		Timer t = RoundPastTheHint();
		// Setting is_Timeup before time runs out flashes the hit and plays one clip. Game over and
		// the end of the flash follow between 0.9 and 1.1 seconds later.
		Timer.is_Timeup = true;
		Engine.Step();
		Assert.True(t.hit.enabled);
		Assert.Single(t.GetComponent<AudioSource>().played);
		Engine.Run(0.9f);
		Assert.False(t.gameover.activeSelf);
		Engine.Run(0.2f);
		Assert.False(t.hit.enabled);
		Assert.True(t.gameover.activeSelf);
	}
}
