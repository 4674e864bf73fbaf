// Does the host's part: builds the scene the scripts look up and runs one frame for each line typed.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Maps the words typed on a line to held keys; a word that is neither a key here nor a command
	/// is ignored.
	/// </summary>
	static readonly Dictionary<string, KeyCode> Keys = new Dictionary<string, KeyCode> {
		["left"] = KeyCode.LeftArrow, ["right"] = KeyCode.RightArrow, ["space"] = KeyCode.Space, ["return"] = KeyCode.Return };

	public static void BuildScene()
	{
		// Clears the scene list, the collider contacts and the input, so each call starts from an
		// empty world; the tests rebuild the scene this way at the start of each case.
		Engine.Reset();
		new GameObject("Main Camera").AddComponent<Camera>();
		var logic = new GameObject("terrain").AddComponent<gameLogic>();
		logic.turns = new GameObject("turns").AddComponent<Text>();
		logic.leftHealthBar = new GameObject("leftHealthBar").AddComponent<Text>();
		logic.rightHealthBar = new GameObject("rightHealthBar").AddComponent<Text>();
		logic.leftHealthBar.text = logic.rightHealthBar.text = "5";
		logic.btn = new GameObject("button").AddComponent<Button>();
		// The shell template is tagged "bomb" and kept inactive, so Status and the tests, which
		// count only active objects with that tag, never count the template itself.
		var bomb = new GameObject("bomb") { tag = "bomb" };
		bomb.AddComponent<bullet>();
		bomb.SetActive(false);

		// Tank1 stands at x = -3 and tank2 at x = 3, with each turret at its tank's x and each
		// shell spawn 1.2 units nearer the centre, at -1.8 and 1.8.
		var tank1 = Tank<carController>("tank1", -3);
		(tank1.frontwheel, tank1.backwheel) = (Wheel(tank1), Wheel(tank1));
		(tank1.speedF, tank1.speedB, tank1.torqueF, tank1.torqueB) = (200, -200, 500, 400);
		var tank2 = Tank<TankController2>("tank2", 3);
		(tank2.frontwheel, tank2.backwheel) = (Wheel(tank2), Wheel(tank2));
		(tank2.speedF, tank2.speedB, tank2.torqueF, tank2.torqueB) = (200, -200, 500, 400);

		var turret = Place(new GameObject("turret"), -3).AddComponent<Turr1Controller>();
		(turret.bomb, turret.bombSpawn, turret.speed) = (bomb, Place(new GameObject("bombSpawn"), -1.8f).transform, 1000);
		var turret2 = Place(new GameObject("turret2"), 3).AddComponent<Turr2Controller>();
		(turret2.bomb, turret2.bombSpawn, turret2.speed) = (bomb, Place(new GameObject("bombSpawn2"), 1.8f).transform, 1000);
	}

	// Tanks and turrets stand at x on the line y = -1; a tank's collider has a radius of 0.5.
	static GameObject Place(GameObject g, float x)
	{
		g.transform.position = new Vector3(x, -1, 0);
		return g;
	}

	/// <summary>
	/// The new() constraint is what AddComponent requires; the added collider keeps its default
	/// radius of 0.5 and is not a trigger.
	/// </summary>
	static T Tank<T>(string name, float x) where T : MonoBehaviour, new()
	{
		var g = Place(new GameObject(name), x);
		g.AddComponent<CircleCollider2D>();
		return g.AddComponent<T>();
	}

	/// <summary>
	/// Each call adds a separate joint, and GetComponent would return only the first, so the
	/// controller fields keep the references to both.
	/// </summary>
	static WheelJoint2D Wheel(Component tank) => tank.gameObject.AddComponent<WheelJoint2D>();

	public static string Status()
	{
		var logic = GameObject.Find("terrain").GetComponent<gameLogic>();
		// The bounds ±4 and ±3 are the 800x600 screen at 100 pixels a unit, so only shells on
		// screen are listed.
		var shells = Engine.Scene.Where(g => g.activeSelf && g.CompareTag("bomb"))
			.Select(g => g.transform.position).Where(p => Math.Abs(p.x) <= 4 && Math.Abs(p.y) <= 3);
		// Angles use "0.#", so 12.34 prints as "12.3" and 90 as "90"; shell positions keep up to
		// two decimals.
		return $"{logic.turns.text} | health {logic.leftHealthBar.text} {logic.rightHealthBar.text}"
			+ $" | restart {(logic.btn.interactable ? "on" : "off")}"
			+ $" | wheels {GameObject.Find("tank1").GetComponent<carController>().frontwheel.motor.motorSpeed}"
			+ $" {GameObject.Find("tank2").GetComponent<TankController2>().frontwheel.motor.motorSpeed}"
			+ $" | turrets {GameObject.Find("turret").GetComponent<Turr1Controller>().angle:0.#}"
			+ $" {GameObject.Find("turret2").GetComponent<Turr2Controller>().angle2:0.#}"
			+ " | shells" + string.Concat(shells.Select(p => $" ({p.x:0.##}, {p.y:0.##})"));
	}

	static void Main()
	{
		BuildScene();
		for (string line; (line = Console.ReadLine()) != null;)
		{
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			var held = new List<KeyCode>();
			int frames = 1;
			for (int i = 0; i < words.Length; i++)
			{
				if (words[i] == "mouse")
					Input.mousePosition = new Vector3(float.Parse(words[++i]), float.Parse(words[++i]), 0);
				else if (words[i] == "click")
					GameObject.Find("terrain").GetComponent<gameLogic>().btn.Click();
				else if (words[i] == "wait")
					frames = int.Parse(words[++i]);
				else if (Keys.TryGetValue(words[i], out var key))
					held.Add(key);
			}
			// "wait 0" runs no frame but still prints the status.
			for (int f = 0; f < frames; f++)
				Engine.Frame(held.ToArray());
			Console.WriteLine(Status());
		}
	}
}
