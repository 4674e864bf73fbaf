// Plays each job through the example's scene and the engine stand-in's frame loop; one class, so the shared scene is never used in parallel.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	/// <summary>
	/// Finds the first active object with that name; if none exists, the call throws
	/// NullReferenceException.
	/// </summary>
	static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
	static gameLogic Logic => Get<gameLogic>("terrain");
	/// <summary>
	/// The inactive template is left out, so only fired shells are counted.
	/// </summary>
	static List<GameObject> Shells() => Engine.Scene.Where(g => g.activeSelf && g.CompareTag("bomb")).ToList();
	/// <summary>
	/// Returns speed and torque as one tuple, so a single Assert checks both.
	/// </summary>
	static (float, float) Motor(WheelJoint2D wheel) => (wheel.motor.motorSpeed, wheel.motor.maxMotorTorque);

	[Fact]
	public void ArrowKeysDriveOnlyTheTankWhoseTurnItIs()
	{
		Program.BuildScene();
		var tank1 = Get<carController>("tank1");
		var tank2 = Get<TankController2>("tank2");
		Engine.Frame(KeyCode.LeftArrow);
		Assert.Equal((tank1.speedF, tank1.torqueF), Motor(tank1.frontwheel));
		Assert.Equal((tank1.speedF, tank1.torqueF), Motor(tank1.backwheel));
		Engine.Frame();
		// A frame with no key held sets the motor back to (0, 0).
		Assert.Equal((0f, 0f), Motor(tank1.backwheel));
		Engine.Frame(KeyCode.RightArrow);
		Assert.Equal((tank1.speedB, tank1.torqueB), Motor(tank1.frontwheel));
		Assert.Equal((0f, 0f), Motor(tank2.frontwheel));

		// Clearing leftTankMove hands the turn to tank2 without a shot being fired.
		Engine.Frame();
		Logic.leftTankMove = false;
		Engine.Frame(KeyCode.LeftArrow);
		Assert.Equal((tank2.speedF, tank2.torqueF), Motor(tank2.backwheel));
		Assert.Equal((0f, 0f), Motor(tank1.frontwheel));
	}

	[Fact]
	public void SpaceFiresTheLeftShellTowardTheMouseAndPassesTheTurn()
	{
		Program.BuildScene();
		// The screen point (100, 500) maps to world (-3, 2), directly above the turret at (-3,
		// -1), which gives 90°.
		Input.mousePosition = new Vector3(100, 500, 0);
		Engine.Frame(KeyCode.Space);
		Assert.Equal(90f, Get<Turr1Controller>("turret").angle, 3);
		var shell = Assert.Single(Shells());
		Assert.NotNull(shell.GetComponent<Rigidbody2D>());
		Assert.True(shell.GetComponent<CircleCollider2D>().isTrigger);
		// The turn text changes one frame after the shot, not in the frame that fired it.
		Engine.Frame();
		Assert.Equal("PlayerTwo: Your Move!", Logic.turns.text);
	}

	[Fact]
	public void ReturnFiresTheRightShellAndHandsTheTurnBack()
	{
		Program.BuildScene();
		Engine.Frame(KeyCode.Space);
		// The screen point (700, 500) maps to world (3, 2), directly above turret2 at (3, -1); the
		// expected angle is 270°.
		Input.mousePosition = new Vector3(700, 500, 0);
		Engine.Frame(KeyCode.Return);
		Assert.Equal(270f, Get<Turr2Controller>("turret2").angle2, 3);
		// The first shell is still in flight, so there are two.
		Assert.Equal(2, Shells().Count);
		Engine.Frame();
		Assert.Equal("PlayerOne: Your Move!", Logic.turns.text);
	}

	[Fact]
	public void EachShellThatReachesTheOtherTankTakesOneHit()
	{
		Program.BuildScene();
		// Screen x 700 at y 200 maps to world (3, -1), tank2's own position; the shell ends
		// inactive and the counter drops from 5 to 4.
		FireAndWait(700, KeyCode.Space);
		Assert.Empty(Shells());
		Assert.Equal(4, Get<TankController2>("tank2").hitTank2Counter);
		Assert.Equal(5, Get<carController>("tank1").hitTank1Counter);
		Assert.Equal(("PlayerTwo: Your Move!", "4"), (Logic.turns.text, Logic.rightHealthBar.text));

		// Screen x 100 maps to world (-3, -1), where tank1 stands.
		FireAndWait(100, KeyCode.Return);
		Assert.Equal(4, Get<carController>("tank1").hitTank1Counter);
		Assert.Equal(("PlayerOne: Your Move!", "4"), (Logic.turns.text, Logic.leftHealthBar.text));
	}

	// Aims at the tank standing at screen x and fires, then lets the shell fly.
	static void FireAndWait(float x, KeyCode key)
	{
		Input.mousePosition = new Vector3(x, 200, 0);
		Engine.Frame(key);
		Assert.Single(Shells());
		// Fifty frames are one simulated second at 0.02 each.
		for (int i = 0; i < 50; i++)
			Engine.Frame();
	}

	[Fact]
	public void RestartIsOfferedAtZeroHitsAndRestoresBothTanks()
	{
		Program.BuildScene();
		// The first frame runs Start, after which the restart button is no longer interactable.
		Engine.Frame();
		Assert.False(Logic.btn.interactable);
		Get<carController>("tank1").hitTank1Counter = 2;
		// A counter of 0 is enough to offer a restart, whichever tank reaches it.
		Get<TankController2>("tank2").hitTank2Counter = 0;
		Logic.leftTankMove = false;
		Engine.Frame();
		Assert.True(Logic.btn.interactable);
		Logic.btn.Click();
		Assert.Equal((5, 5), (Get<carController>("tank1").hitTank1Counter, Get<TankController2>("tank2").hitTank2Counter));
		Assert.Equal(("5", "5"), (Logic.leftHealthBar.text, Logic.rightHealthBar.text));
		Assert.False(Logic.btn.interactable);
	}

	[Fact]
	public void TheWinnerIsNamedEvenBelowZeroHits()
	{
		Program.BuildScene();
		Engine.Frame();
		Get<TankController2>("tank2").hitTank2Counter = 0;
		Engine.Frame();
		Assert.Equal("Player 1 WIN!", Logic.turns.text);
		// A counter below zero still names the winner, here tank1 with -1.
		Get<carController>("tank1").hitTank1Counter = -1;
		Engine.Frame();
		Assert.Equal("Player 2 WIN!", Logic.turns.text);
	}

	[Fact]
	public void ShotsAndHitsFollowTheRules()
	{
		Program.BuildScene();
		Engine.Frame();
		// With tank1's counter at 0, Space fires nothing and the turn stays with the left tank.
		Get<carController>("tank1").hitTank1Counter = 0;
		Engine.Frame(KeyCode.Space);
		Assert.Empty(Shells());
		Assert.True(Logic.leftTankMove);

		Program.BuildScene();
		Engine.Frame();
		// With ballCount at 100, no shell appears, yet the turn still passes.
		Get<Turr1Controller>("turret").ballCount = 100;
		Engine.Frame(KeyCode.Space);
		Assert.Empty(Shells());
		Assert.False(Logic.leftTankMove);

		Program.BuildScene();
		Engine.Frame();
		// The stone overlaps tank1 at distance 0, under the 1.0 sum of the radii, so it gets
		// OnTriggerEnter2D; yet the counter and the stone are left unchanged.
		var stone = new GameObject("stone");
		stone.transform.position = GameObject.Find("tank1").transform.position;
		stone.AddComponent<CircleCollider2D>().isTrigger = true;
		Engine.Frame();
		Assert.Equal(5, Get<carController>("tank1").hitTank1Counter);
		Assert.True(stone.activeSelf);
	}
}
