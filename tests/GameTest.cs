using UnityEngine;
using Xunit;

// The engine's state and the scripts' flags are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a new install, with the scripts' static flags as at launch.</summary>
public abstract class GameTest {
	protected GameTest() {
		Engine.Reset();
		MapView.cur_level = 0;
		MenuSound.is_Sound_On = false;
		GameMusic.is_music_On = true;
		MainMenu.vol = true;
		Manager.isAnimRUn = false;
		ZombieCount.isMissionComplete = false;
	}

	/// <summary>One frame with a GUI click at a screen point, origin top left.</summary>
	protected static void Click(float x, float y) {
		Engine.click = new Vector2(x, y);
		Engine.Step();
	}

	/// <summary>One frame with a touch of that phase just inside the texture's corner.</summary>
	protected static void Touch(TouchPhase phase, GUITexture at) {
		Engine.touches = new[] { new UnityEngine.Touch { phase = phase, position = new Vector2(at.pixelInset.x + 1, at.pixelInset.y + 1) } };
		Engine.Step();
	}
}
