/*
 * Checks the note game by driving the engine in UnityEngine directly. xUnit builds a new instance,
 * and so a freshly reset scene, for each test. Each test presses keys or sets axes, runs 0.1 s
 * frames and compares the names and positions that Program.Notes lists.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JobTests {
	InputScript input = Program.BuildScene();

	/// <summary>
	/// Presses the keys for one frame only, since Engine.Frame clears them, while axes set by a
	/// test last until changed.
	/// </summary>
	static string Frame(params KeyCode[] keys) {
		Input.keysDown.UnionWith(keys);
		Engine.Frame(0.1f);
		return Program.Notes();
	}

	[Fact]
	public void LaneButtonSpawnsItsNoteAtTheTopOfItsLane() {
		Assert.Equal(" white (-3.0, 5.0, 0.0) black (-1.5, 5.0, 0.0)", Frame(KeyCode.JoystickButton2, KeyCode.JoystickButton6));
	}

	[Fact]
	public void PremiumButtonTurnsRedAndSwitchesTheMapping() {
		Assert.Equal("", Frame(KeyCode.Q));
		input.SetInputType("premium");
		Assert.Equal(Color.red, input.premiumButton.GetComponent<Image>().color);
		Assert.Equal(Color.white, input.normalButton.GetComponent<Image>().color);
		Assert.Equal(" white (-3.0, 5.0, 0.0) scratch (-6.0, 5.0, 0.0)", Frame(KeyCode.JoystickButton0, KeyCode.Q));
	}

	[Fact]
	public void AxesSpawnScratchAndLaneSevenOncePerChange() {
		Input.axes["CustomVer"] = 1;
		Assert.Equal(" scratch (-6.0, 5.0, 0.0)", Frame());
		Input.axes["CustomHol"] = -1;
		Assert.Equal(" scratch (-6.0, 4.5, 0.0) white (6.0, 5.0, 0.0)", Frame());
		Assert.Equal(" scratch (-6.0, 4.0, 0.0) white (6.0, 4.5, 0.0)", Frame());
		// The held axis spawned only once; it must drop to 0 and rise again for a second scratch.
		Input.axes["CustomVer"] = 0;
		Frame();
		Input.axes["CustomVer"] = 1;
		Assert.Equal(" scratch (-6.0, 3.0, 0.0) white (6.0, 3.5, 0.0) scratch (-6.0, 5.0, 0.0)", Frame());
	}

	[Fact]
	public void NoteFallsFiveUnitsASecondAndIsDestroyedBelowMinusTen() {
		Frame(KeyCode.JoystickButton2);
		for (int i = 1; i < 29; i++) Frame();
		Assert.Equal(" white (-3.0, -9.5, 0.0)", Frame());
		Frame();
		Assert.Equal("", Frame());
	}
}
