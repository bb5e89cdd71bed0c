// One short test a job, through the example's scene, then the rules that the jobs rest on.
// The engine's Input, Time and Application and csCarMove.speed are static: the tests share one
// class, so they run one at a time, each from a fresh scene.
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class JobTests
{
	Scene scene;

	/// <summary>
	/// xUnit builds a new instance for each test, so this runs before every test; the statics are
	/// reset by hand because a new Scene does not reset them.
	/// </summary>
	public JobTests ()
	{
		csCarMove.speed = 0;
		Application.loadedLevelName = null;
		scene = new Scene();
	}

	void Frames (int count, float horizontal, float vertical)
	{
		for (int i = 0; i < count; i++)
			scene.Frame(horizontal, vertical);
	}

	bool On (string name)
	{
		// The first Behaviour on these objects is their Light or Camera, since Transform is only a
		// Component.
		return scene.Find(name).GetComponent<Behaviour>().enabled;
	}

	float Yaw ()
	{
		return scene.Find("Camera_Rig").transform.localEulerAngles.y;
	}

	float Steer (string car)
	{
		// The stub keeps angles in [0, 360), so steering left reads just under 360, as 356 for -4.
		return scene.Wheel(car, "FL").transform.localEulerAngles.y;
	}

	[Fact]
	public void FullThrottleDrivesCar01UpToItsCapAndCoastingBrakes ()
	{
		Frames(50, 0, 1);
		Assert.Equal(20, scene.Wheel("Car_01", "FL").motorTorque);
		Assert.NotEqual(0, scene.Find("Wheel_BR_Mesh").transform.localEulerAngles.x);
		Frames(250, 0, 1);
		// 300 full-throttle frames of 0.02 s, 6 s in all, are expected to end with speed held near
		// 120 and the motor torque cut to 0.
		Assert.InRange(csCarMove.speed, 120, 123);
		Assert.Equal(0, scene.Wheel("Car_01", "FL").motorTorque);
		Frames(2, 0, 0);
		// The last argument is the precision: the values are compared rounded to 3 decimal places.
		Assert.Equal(60, scene.Wheel("Car_01", "BL").brakeTorque, 3);
	}

	[Fact]
	public void Car02SteersFullyAndStopsAtItsCap ()
	{
		Frames(400, 1, 1);
		Assert.Equal(20, Steer("Car_02"), 3);
		Assert.InRange(scene.Find("Car_02").GetComponent<csCarMovev>().speed, 60, 62);
		Frames(2, 0, 0);
		Assert.Equal(200, scene.Wheel("Car_02", "BL").brakeTorque);
	}

	[Fact]
	public void CSwitchesTheCameraAndSteeringSwingsTheRig ()
	{
		// SetKeysDown replaces the list each frame, so C counts as pressed for this one frame and
		// the next call presses it again.
		scene.Frame(0, 0, KeyCode.C);
		Assert.True(On("1st_Camera"));
		Assert.False(On("3rd_Camera"));
		scene.Frame(0, 0, KeyCode.C);
		Assert.False(On("1st_Camera"));
		Assert.True(On("3rd_Camera"));
		Frames(60, -1, 0);
		Assert.InRange(Yaw(), 15, 15.5f);
		Frames(100, 0, 0);
		Assert.InRange(Yaw(), 0, 0.5f);
	}

	[Fact]
	public void FTogglesTheHeadlightsAndThrottleTheBackLights ()
	{
		scene.Frame(0, 1, KeyCode.F);
		Assert.True(On("Front_Light_0") && On("Front_Light_1"));
		Assert.False(On("Back_Light_0") || On("Back_Light_1"));
		scene.Frame(0, -1, KeyCode.F);
		Assert.False(On("Front_Light_0") || On("Front_Light_1"));
		Assert.True(On("Back_Light_0") && On("Back_Light_1"));
	}

	[Fact]
	public void EachGoalTouchedByTheCarBodyLoadsTheNextLevel ()
	{
		string[] goals = { "Goal", "Goal2", "Goal3", "Goal4" }, levels = { "MainGame2", "MainGame3", "MainGame4", "Finish" };
		for (int i = 0; i < goals.Length; i++)
		{
			// Each goal is hit by the car body in turn, and the level must change after every hit,
			// not only at the end.
			scene.Hit(goals[i], "Car_01_Body", 1);
			Assert.Equal(levels[i], Application.loadedLevelName);
		}
	}

	[Fact]
	public void BarrelBreaksTheBlock ()
	{
		AudioSource sound = scene.Find("Block").GetComponent<AudioSource>();
		StringWriter output = new StringWriter();
		// Console output is captured so the value printed by the block's script on the hit can be
		// checked.
		Console.SetOut(output);
		scene.Hit("Block", "Barrel", 3);
		Assert.Equal("-8", output.ToString().Trim());
		Assert.True(sound.isPlaying);
		// Find gives null because Hit removed the destroyed block from the scene's list.
		Assert.Null(scene.Find("Block"));
		Assert.Equal("GameOver", Application.loadedLevelName);
	}

	[Fact]
	public void ZombieWalksEveryFrame ()
	{
		Frames(10, 0, 0);
		// 10 frames bringing it to 0.5 means 0.05 along x each frame.
		Assert.Equal(0.5f, scene.Find("Zombie").transform.position.x, 3);
	}

	[Fact]
	public void BackBrakesWhileRollingForwardAndReversesOnlyFromStandstill ()
	{
		Frames(50, 0, 1);
		Frames(5, 0, -1);
		Assert.Equal(0, scene.Wheel("Car_01", "FL").motorTorque);
		// Pulling back while still rolling forward is expected to brake, not reverse: motor 0,
		// brake 100.
		Assert.Equal(100, scene.Wheel("Car_01", "BL").brakeTorque);
		Frames(300, 0, -1);
		Assert.True(scene.Wheel("Car_01", "FL").rpm < 0);
		Assert.InRange(csCarMove.speed, 25, 29);
	}

	[Fact]
	public void SteeringShrinksWithSpeedAndOnlyRightSteeringDrags ()
	{
		scene.Frame(1, 0);
		Assert.Equal(16, Steer("Car_01"), 3);
		Frames(300, -1, 1);
		// Full throttle for 300 frames with left steering gives 356 to 357, -3 to -4 degrees,
		// against the 16 that full right steering gives at rest.
		Assert.InRange(Steer("Car_01"), 356, 357);
		Assert.Equal(0, scene.Wheel("Car_01", "BL").brakeTorque);
		Frames(2, 1, 1);
		Assert.InRange(scene.Wheel("Car_01", "BL").brakeTorque, 29, 31);
	}

	[Fact]
	public void RigStopsAt345OnTheRightRecentresFasterAtSpeedAndStaysInFirstPerson ()
	{
		Frames(60, 1, 0);
		// 345 is -15 wrapped into [0, 360), so the rig stops 15 degrees to the right.
		Assert.InRange(Yaw(), 344.5f, 345);
		scene.Frame(0, 0);
		Assert.Equal(345.2f, Yaw(), 3);
		Frames(300, 0, 1);
		Frames(60, -1, 1);
		float before = Yaw();
		scene.Frame(0, 1);
		// The recentring step grows with speed: at rest it is 0.2, as the 345.2 above shows, and
		// at a speed of 120 it is 0.2 * (1 + 2) = 0.6.
		Assert.Equal(0.2f * (1 + csCarMove.speed / 60), before - Yaw(), 3);
		scene.Frame(0, 1, KeyCode.C);
		before = Yaw();
		Frames(10, 1, 1);
		// After C switches to the first-person camera, steering leaves the rig's yaw unchanged.
		Assert.Equal(before, Yaw());
	}

	[Fact]
	public void BackLightsComeOnWhenStoppedAndGoOffWhenRolling ()
	{
		Frames(20, 0, 1);
		scene.Frame(0, 0);
		Assert.False(On("Back_Light_0"));
		Frames(100, 0, 0);
		Assert.True(On("Back_Light_0"));
	}

	[Fact]
	public void OnlyTheCarBodyReachesAGoalAndOnlyABarrelBreaksTheBlockOnceItsEnergyIsGone ()
	{
		scene.Hit("Goal", "Barrel", 1);
		// The weak barrel hit and the car body's hit leave the block standing, and the later 0.1
		// hit breaks it, so the block must keep what the first hit took from it.
		scene.Hit("Block", "Barrel", 0.5f);
		scene.Hit("Block", "Car_01_Body", 1);
		Assert.Null(Application.loadedLevelName);
		Assert.NotNull(scene.Find("Block"));
		scene.Hit("Block", "Barrel", 0.1f);
		Assert.Null(scene.Find("Block"));
	}
}
