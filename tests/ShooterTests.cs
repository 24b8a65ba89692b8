/*
 * These tests drive the shooter's splash slides, its two main menus (IMGUI and uGUI), the touch
 * overlay, the level grid, the mission manager, the spawner and the ad demo buttons, and check
 * loads, prefs, ads, clips and time scale. Helpers such as LevelOne and Kill chain the steps a
 * player would take, so a mission starts from a grid tap with LevelNumber set the way the grid
 * leaves it. Ads shown are read from Engine.ads in order, and one-shot sounds are read from
 * Engine.clipsAtPoint. Timed steps are bracketed by runs that end just before and just after them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class ShooterTests : GameTest {
	[Fact]
	public void SlidesShowEveryTwoSecondsThenLoadTheMainMenu() {
		// Eleven slides, with only the first active. At two seconds each the slideshow lasts 22
		// seconds, so the menu load falls between 21.8 and 22.2 seconds after the first step.
		GameObject[] slides = Enumerable.Range(0, 11).Select(i => Scenes.Make("Slide" + i, null, i == 0)).ToArray();
		Scenes.Make<Slides>("Slides").slideImages = slides;
		Engine.Step();
		// After the first frame the second slide is shown while the first stays active. At two
		// seconds the first is hidden.
		Assert.True(slides[1].activeSelf && slides[0].activeSelf);
		Assert.True(Advertisement.IsReady());
		Engine.Run(2);
		Assert.True(slides[2].activeSelf);
		Assert.False(slides[0].activeSelf);
		Engine.Run(19.8f);
		Assert.Empty(Engine.loaded);
		Engine.Run(0.4f);
		Assert.Equal(new object[] { "MainMenu" }, Engine.loaded);
	}

	static AudioSource ImguiMenu() {
		GameObject music = Scenes.Make("Music");
		AudioSource source = music.AddComponent<AudioSource>();
		music.AddComponent<AMusicManagers>().buttonSound = Scenes.Click;
		Scenes.Make<MainMenu>("Menu");
		// The screen is twice the menu's layout size. The constants below are therefore the layout
		// points times two, and they only hit the buttons if the menu scales its layout to the
		// screen.
		Screen.width = 2048;
		Screen.height = 1536;
		Engine.Step();
		return source;
	}

	// Layout points of MainMenu's buttons, doubled for the 2048x1536 screen.
	const float Volume = 57 * 2, VolumeY = 690 * 2, PlayX = 900 * 2, PlayY = 700 * 2, MoreX = 900 * 2, MoreY = 540 * 2;

	[Fact]
	public void ImguiMenuScalesItsButtonsAndTogglesTheMusic() {
		AudioSource music = ImguiMenu();
		// The volume button clears MainMenu.vol and mutes the music source. While muted, Play
		// loads LevelSelection without a click, and once unmuted, More opens a URL and clicks
		// once.
		Click(Volume, VolumeY);
		Assert.False(MainMenu.vol);
		Assert.True(music.mute);
		Click(PlayX, PlayY);
		Assert.Equal(new object[] { "LevelSelection" }, Engine.loaded);
		Assert.Empty(music.played);
		Click(Volume, VolumeY);
		Assert.False(music.mute);
		Click(MoreX, MoreY);
		Assert.Single(Engine.urls);
		Assert.Single(music.played);
	}

	[Fact]
	public void ImguiExitDialogHidesPlayAndKeepsTheVolumeFlag() {
		AudioSource music = ImguiMenu();
		// Escape opens the exit dialog. While it is open, Play and the volume button do nothing
		// and vol keeps its value.
		Engine.keys.Add(KeyCode.Escape);
		Engine.Step();
		Click(PlayX, PlayY);
		Click(Volume, VolumeY);
		Assert.Empty(Engine.loaded);
		Assert.True(MainMenu.vol);
		// The dialog button at layout point (636, 455) closes it without quitting. The one at
		// (412, 455) quits.
		Click(636 * 2, 455 * 2);
		Assert.False(Engine.quit);
		Click(PlayX, PlayY);
		Assert.Single(Engine.loaded);
		Engine.keys.Add(KeyCode.Escape);
		Engine.Step();
		Click(412 * 2, 455 * 2);
		Assert.True(Engine.quit);
	}

	static UIMainMenu UguiMenu() {
		// The ad object is tagged "Admob" and made before the canvas, so the menu can find it when
		// it starts.
		Scenes.Make<GoogleMobileAdsDemoScript>("Admob").gameObject.tag = "Admob";
		Scenes.Make<AudioSource>("MainMenu Music");
		UIMainMenu ui = Scenes.Make<UIMainMenu>("Canvas");
		ui.MainMenu = Scenes.Make("MainMenu");
		ui.LevelSelection = Scenes.Make("LevelSelection", null, false);
		ui.GunStore = Scenes.Make("GunStore", null, false);
		ui.BestKill = Scenes.Make<Text>("BestKill");
		ui.Sound = Scenes.Make<Toggle>("Sound");
		ui.Music = Scenes.Make<Toggle>("Music");
		ui.btnClickSound = Scenes.Click;
		PlayerPrefs.SetInt("BestKill", 7);
		// One second of frames covers the menu's startup, including the first ads and the BestKill
		// read.
		Engine.Run(1);
		return ui;
	}

	[Fact]
	public void UguiMenuAppliesFirstLaunchSettingsAndSwitchesPanels() {
		UIMainMenu ui = UguiMenu();
		// With no saved settings, startup picks Tilt steering, turns both toggles on, plays the
		// menu music and shows the saved BestKill of 7.
		Assert.Equal("Tilt", PlayerPrefs.GetString("Steering"));
		Assert.True(ui.Sound.isOn && ui.Music.isOn && Scenes.Get<AudioSource>("MainMenu Music").isPlaying);
		Assert.Equal("7", ui.BestKill.text);
		Assert.Equal(new[] { "AdMob banner", "Unity Ads" }, Engine.ads);
		// Each panel switch shows one ad: AdMob going to levels or the store, Chartboost coming
		// back from levels, and Heyzap coming back from the store.
		ui.Play();
		Assert.True(ui.LevelSelection.activeSelf);
		Assert.False(ui.MainMenu.activeSelf);
		Assert.Equal("AdMob interstitial", Engine.ads.Last());
		ui.BackToMenu("LevelSelection");
		Assert.True(ui.MainMenu.activeSelf && !ui.LevelSelection.activeSelf);
		Assert.Equal("Chartboost HomeScreen", Engine.ads.Last());
		ui.ArmStore();
		Assert.True(ui.GunStore.activeSelf);
		Assert.Equal("AdMob interstitial", Engine.ads.Last());
		ui.BackToMenu("GunStore");
		Assert.False(ui.GunStore.activeSelf);
		Assert.Equal("Heyzap interstitial", Engine.ads.Last());
		// The toggle is set first because MusicToggle reads it, saves the Music pref and stops the
		// music to match.
		ui.Music.isOn = false;
		ui.MusicToggle();
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.False(Scenes.Get<AudioSource>("MainMenu Music").isPlaying);
		ui.Rate();
		ui.More();
		Assert.Equal(2, Engine.urls.Count);
		Assert.Equal(6, Engine.clipsAtPoint.Count);
	}

	[Fact]
	public void UguiMenuClicksOnlyWithSoundOnAndIgnoresUnknownPanels() {
		UIMainMenu ui = UguiMenu();
		int ads = Engine.ads.Count;
		// An unknown panel name hides nothing and shows no ad, so the main menu stays up and the
		// ad count does not change.
		ui.BackToMenu("Settings");
		Assert.True(ui.MainMenu.activeSelf);
		Assert.Equal(ads, Engine.ads.Count);
		Assert.Single(Engine.clipsAtPoint);
		// With Sound off and saved as 0, Play adds no clip.
		ui.Sound.isOn = false;
		ui.SoundToggle();
		ui.Play();
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.Single(Engine.clipsAtPoint);
	}

	[Fact]
	public void TouchButtonsOfTheMainMenuOverlay() {
		Scenes.Menus(true);
		// The overlay plays its click only when the Sound pref is 1, so both prefs start on.
		PlayerPrefs.SetInt("Sound", 1);
		PlayerPrefs.SetInt("Music", 1);
		GUITexture play = Scenes.Get<GUITexture>("MainMenu/btnPlay");
		Touch(TouchPhase.Began, play);
		Assert.Same(Scenes.Pressed, play.texture);
		Touch(TouchPhase.Ended, play);
		Assert.True(Scenes.Get("LevelSelection").activeSelf);
		Assert.False(Scenes.Get("MainMenu").activeSelf);
		Assert.Single(Engine.clipsAtPoint);
		Scenes.Tap("LevelSelection/btnBack");
		Assert.True(Scenes.Get("MainMenu").activeSelf);
		// The music button saves 0 and clears GameMusic.is_music_On. After one frame the button
		// shows the pressed texture for the off state.
		Scenes.Tap("MainMenu/btnMusic");
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.False(GameMusic.is_music_On);
		Engine.Step();
		Assert.Same(Scenes.Pressed, Scenes.Get<GUITexture>("MainMenu/btnMusic").texture);
		// Turning sound off keeps the clip count at 3, and the later Rate and More taps add URLs
		// but no clips.
		Scenes.Tap("MainMenu/btnSound");
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(3, Engine.clipsAtPoint.Count);
		Scenes.Tap("MainMenu/btnRate");
		Scenes.Tap("MainMenu/btnMore");
		Assert.Equal(2, Engine.urls.Count);
		Assert.Equal(3, Engine.clipsAtPoint.Count);
	}

	[Fact]
	public void TheGridOpensOnlyLevelOneAndLoadsIt() {
		Scenes.LevelGrid();
		Engine.Step();
		// A fresh grid saves level_comp as 2 and still leaves button "2" locked. Tapping it loads
		// nothing.
		Assert.Equal(2, PlayerPrefs.GetInt("level_comp"));
		Assert.Same(Scenes.Locked, Scenes.Get<GUITexture>("2").texture);
		Scenes.Tap("2");
		Assert.Empty(Engine.loaded);
		Assert.Same(Scenes.Unlocked, Scenes.Get<GUITexture>("1").texture);
		Scenes.Tap("1");
		Assert.Equal(new object[] { "LoadingScene5" }, Engine.loaded);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelNumber"));
	}

	/// <summary>
	/// Goes through the grid so LevelNumber is 1, as the GamePlay scene expects.
	/// </summary>
	static Manager LevelOne() {
		Scenes.LevelGrid();
		Engine.Step();
		Scenes.Tap("1");
		Manager m = Scenes.GamePlay();
		Engine.Step();
		return m;
	}

	static void Kill(int zombies) {
		for (int i = 0; i < zombies; i++) {
			// Each message reports one dead zombie, and the frame after it lets the manager update
			// the HUD and check for completion.
			Scenes.Get("Game Manager").SendMessage("CalculateDeadZombies", 1);
			Engine.Step();
		}
	}

	[Fact]
	public void TheMissionPickedOnTheGridRunsToCompletionAndNextSetsUpTheNextLevel() {
		Manager m = LevelOne();
		Assert.Equal("Kill  8   Zombies", m.hint.text);
		Assert.True(m.Hint.activeSelf && m.Levels[0].activeSelf);
		Assert.False(Scenes.Get("Joystick").activeSelf);
		// The hint stays up for about eight seconds. Only then do the movement hint and the
		// joystick appear, and the clock text stays null until play starts.
		Engine.Run(8.1f);
		Assert.True(m.MovementHint.activeSelf && Scenes.Get("Joystick").activeSelf);
		Assert.Null(m.time.text);
		Engine.Run(4);
		Assert.Matches(@"^01:2\d:\d\d$", m.time.text);
		Kill(7);
		Assert.Equal("7 / 8", m.target.text);
		// Seven kills score 175 points, which is 25 per kill, shown on screen and saved to
		// ScorePoints.
		Assert.Equal("175", m.scorePointsText.text);
		Assert.Equal(175, PlayerPrefs.GetInt("ScorePoints"));
		// The eighth kill meets the target of 8. It shows LevelComplete, saves level_comp as 3 and
		// BestKill as 8, stops time, and adds two Unity ad calls after the startup ad.
		Kill(1);
		Assert.True(Scenes.Get("LevelComplete").activeSelf);
		Assert.Equal(3, PlayerPrefs.GetInt("level_comp"));
		Assert.Equal(8, PlayerPrefs.GetInt("BestKill"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(new[] { "Unity Ads", "Unity Ads video" }, Engine.ads.Skip(1));
		// Next raises LevelNumber to 2 and reloads GamePlay, whose level-two target is 12 kills.
		Scenes.Tap("LevelComplete/btnNext");
		Assert.Equal(2, PlayerPrefs.GetInt("LevelNumber"));
		Assert.Equal("GamePlay", Application.loadedLevelName);
		m = Scenes.GamePlay();
		Engine.Step();
		Assert.Equal("0 / 12", m.target.text);
	}

	[Fact]
	public void TheMissionFailsAtTimeOutAndRetryReloadsIt() {
		Manager m = LevelOne();
		Engine.Run(100, 0.5f);
		Assert.False(Scenes.Get("GameOver").activeSelf);
		Engine.Run(2);
		Assert.True(Scenes.Get("GameOver").activeSelf);
		// At time-out the clock reads zero and time is stopped. Retry hides GameOver, reloads the
		// current scene and sets timeScale back to 1.
		Assert.Equal("00:00:00", m.time.text);
		Assert.Equal(0, Time.timeScale);
		Scenes.Tap("GameOver/btnRetry");
		Assert.False(Scenes.Get("GameOver").activeSelf);
		Assert.Equal(Application.loadedLevel, Engine.loaded.Last());
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TheMissionFailsWhenHealthRunsOut() {
		Manager m = LevelOne();
		// Health at 0.5 is spent by one PlayerHealth call. GameOver then shows between 2.9 and 3.1
		// seconds later, with the slider at 0.
		m.playerHealth = 0.5f;
		Scenes.Get("Game Manager").SendMessage("PlayerHealth");
		Engine.Run(2.9f);
		Assert.False(Scenes.Get("GameOver").activeSelf);
		Engine.Run(0.2f);
		Assert.Equal(0, m.health.value);
		Assert.True(Scenes.Get("GameOver").activeSelf);
		Scenes.Tap("GameOver/btnMenu");
		// The menu button loads scene index 0.
		Assert.Equal(0, Engine.loaded.Last());
	}

	[Fact]
	public void ReplayingAnOlderLevelUnlocksNothingAndLevelNinePlaysLevelOne() {
		// level_comp is already past level one, so finishing level one leaves it at 4.
		PlayerPrefs.SetInt("level_comp", 4);
		PlayerPrefs.SetInt("LevelNumber", 1);
		Manager m = Scenes.GamePlay();
		Engine.Step();
		Kill(8);
		Assert.Equal(4, PlayerPrefs.GetInt("level_comp"));
		// Level number 9 is reset to 1, and level one's target, objects and timing are set up
		// again. Twelve seconds later neither end panel is showing.
		PlayerPrefs.SetInt("LevelNumber", 9);
		m = Scenes.GamePlay();
		Engine.Step();
		Assert.Equal(1, PlayerPrefs.GetInt("LevelNumber"));
		Assert.Equal("0 / 8", m.target.text);
		Assert.True(m.Levels[0].activeSelf);
		Engine.Run(12);
		Assert.False(Scenes.Get("GameOver").activeSelf || Scenes.Get("LevelComplete").activeSelf);
	}

	[Fact]
	public void PauseOpensOnlyWithoutAnOverlayAndResumeClosesIt() {
		LevelOne();
		Engine.Run(11);
		Scenes.Tap("btnPause");
		Assert.True(Scenes.Get("PauseMenu").activeSelf);
		Assert.Equal(0, Time.timeScale);
		Scenes.Tap("PauseMenu/btnResume");
		Assert.False(Scenes.Get("PauseMenu").activeSelf);
		Assert.Equal(1, Time.timeScale);
		// With GameOver already up, the pause button does not open the pause menu.
		Scenes.Get("GameOver").SetActive(true);
		Scenes.Tap("btnPause");
		Assert.False(Scenes.Get("PauseMenu").activeSelf);
	}

	[Fact]
	public void TheSpawnerMakesFiveEnemiesAfterThreeSeconds() {
		// Five copies of the single enemy prefab appear at the spawner's position between 2.9 and
		// 3.1 seconds.
		spwan s = Scenes.Make<spwan>("Spawner");
		s.transform.position = new Vector3(4, 0, 2);
		s.enemies = new[] { Scenes.Make("Zombie", null, false) };
		Engine.Run(2.9f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
		Engine.Run(0.2f);
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
		Assert.Equal(5, enemies.Length);
		Assert.All(enemies, e => Assert.Equal(new Vector3(4, 0, 2), e.transform.position));
	}

	[Fact]
	public void ReserveZombiesWakeOnceWhenThreeEnemiesAreLeft() {
		GameObject[] enemies = Enumerable.Range(0, 4).Select(i => Scenes.Make("Enemy" + i)).ToArray();
		foreach (GameObject e in enemies) e.tag = "Enemy";
		GameObject[] reserve = Enumerable.Range(0, 7).Select(i => Scenes.Make("Reserve" + i, null, false)).ToArray();
		Scenes.Make<ZombieActive>("Zombies").ZombieActivation = reserve;
		Engine.Step();
		Assert.DoesNotContain(reserve, r => r.activeSelf);
		// Going from four tagged enemies to three wakes reserves 5 and 6 only. Deactivating one of
		// them afterwards does not wake it again.
		enemies[0].SetActive(false);
		Engine.Step();
		Assert.Equal(new[] { false, false, false, false, false, true, true }, reserve.Select(r => r.activeSelf));
		reserve[5].SetActive(false);
		Engine.Step();
		Assert.False(reserve[5].activeSelf);
	}

	[Fact]
	public void MissionStateFollowsEnemiesAndHealthExactlyZero() {
		Manager m = Scenes.Make<Manager>("Game Manager");
		// The manager is disabled so only ZombieCount changes the flag. Its playerHealth is still
		// read by ZombieCount.
		m.enabled = false;
		GameObject enemy = Scenes.Make("Enemy");
		enemy.tag = "Enemy";
		Scenes.Make<ZombieCount>("Counter");
		ZombieCount.isMissionComplete = true;
		// Health below zero leaves the flag alone, while exactly 0 clears it. With no active
		// tagged enemy left, the flag turns back on.
		m.playerHealth = -0.5f;
		Engine.Step();
		Assert.True(ZombieCount.isMissionComplete);
		m.playerHealth = 0;
		Engine.Step();
		Assert.False(ZombieCount.isMissionComplete);
		enemy.SetActive(false);
		Engine.Step();
		Assert.True(ZombieCount.isMissionComplete);
	}

	[Fact]
	public void MusicTurnsSoundOnAndSoundControlStopsWhenSoundIsOff() {
		// With no saved prefs, Music's startup saves both Sound and Music as 1.
		Scenes.Make<Music>("Music");
		Engine.Step();
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		// In a new scene with Sound saved as 0, SoundControl stops a source that is already
		// playing.
		Engine.NewScene();
		PlayerPrefs.SetInt("Sound", 0);
		AudioSource source = Scenes.Make<AudioSource>("Sound");
		source.Play();
		source.gameObject.AddComponent<SoundControl>();
		Engine.Step();
		Assert.False(source.isPlaying);
	}

	[Fact]
	public void DemoButtonsShowOnlyReadyAds() {
		Scenes.Make<GoogleMobileAdsDemoScript>("Admob");
		demoScript demo = Scenes.Make<demoScript>("Demo");
		Engine.Step();
		// Repeated AdMob interstitial calls both show. A second AppLovin or Heyzap interstitial
		// call shows nothing.
		demo.admobInterstitial();
		demo.admobInterstitial();
		demo.ApplovinAds();
		demo.ApplovinAds();
		demo.ChartboostAd();
		demo.HeyzApVideo();
		demo.HeyzApInter();
		demo.HeyzApInter();
		demo.UnityAds();
		demo.admobBanner();
		Assert.Equal(new[] { "AdMob interstitial", "AdMob interstitial", "AppLovin interstitial", "Chartboost HomeScreen", "Heyzap video",
			"Heyzap interstitial", "Unity Ads", "AdMob banner" }, Engine.ads);
	}

	[Fact]
	public void TheGizmoIsARedSphereAtTheObject() {
		Scenes.Make<drawGizmos>("Spawn Point").transform.position = new Vector3(1, 2, 3);
		// OnDrawGizmos is sent by message, since no editor calls it here. It should record one red
		// sphere of radius 0.5 at the object's position.
		Scenes.Get("Spawn Point").SendMessage("OnDrawGizmos");
		Assert.Equal((Color.red, new Vector3(1, 2, 3), 0.5f), Engine.gizmos.Single());
	}
}
