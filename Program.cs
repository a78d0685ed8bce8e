// The start: builds the scenes "Menu" and "Game" in code and runs the commands.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	/// <summary>
	/// Build is registered so a LoadScene request is carried out at the end of a frame; lines then
	/// run until the game quits or input ends.
	/// </summary>
	public static void Main() {
		PlayerLoop.BuildScene = Build;
		Build("Menu");
		string line;
		while (!Application.HasQuit && (line = Console.ReadLine()) != null)
			Run(line);
	}

	/// <summary>
	/// Any name but Menu builds the game scene; the scene is not cleared here, which Frame does
	/// before calling it.
	/// </summary>
	public static void Build(string scene) {
		if (scene == "Menu") {
			new GameObject().AddComponent<MenuControls>();
			Console.WriteLine("Menu: play, exit");
			return;
		}
		new GameObject().AddComponent<Globals>();
		var player = Unit("Player");
		var prefab = Unit("Enemy");
		// Removing the enemy from the scene keeps it out of every frame's calls and out of
		// FindWithTag, while button.Unit still holds it.
		GameObject.Destroy(prefab);
		var spawn = new GameObject();
		spawn.transform.position = new Vector3(0, 0, 10);
		var wave = new GameObject { tag = "Button" };
		wave.transform.position = new Vector3(1.5f, 0, 0);
		wave.AddComponent<Collider>();
		var button = wave.AddComponent<Button>();
		button.Position = spawn.transform;
		button.Unit = prefab;
		button.S = prefab.GetComponent<Stats>();
		var ui = new GameObject();
		ui.AddComponent<Menu>().S = player.GetComponent<Stats>();
		var hp = ui.AddComponent<HPCounter>();
		hp.Player = player.GetComponent<Stats>();
		hp.Sender = ui.AddComponent<Text>();
		ui.AddComponent<PointsCounter>().Sender = ui.AddComponent<Text>();
	}

	static GameObject Unit(string tag) {
		var unit = new GameObject { tag = tag };
		unit.AddComponent<CharacterController>();
		unit.AddComponent<Controller>();
		unit.AddComponent<Rotation>();
		unit.AddComponent<Stats>();
		unit.AddComponent<Attack>();
		return unit;
	}

	// Runs one command as one frame (wait N: N frames), then prints the HUD in the game.
	public static void Run(string line) {
		// The padding guarantees two arguments: jump gives a = b = 0, wait 5 gives a = 5, and an
		// unparsable number also leaves 0.
		var word = (line + " 0 0").Split(' ');
		float.TryParse(word[1], out var a);
		float.TryParse(word[2], out var b);
		// Null outside the menu scene, so play and exit do nothing there.
		var menu = GameObject.FindObjectOfType(typeof(MenuControls)) as MenuControls;
		int frames = 1;
		switch (word[0]) {
		case "play": menu?.PlayPressed(); break;
		case "exit": menu?.ExitPressed(); break;
		case "click": Input.Down.Add("mouse" + a); break;
		case "mouse": Input.mousePosition = new Vector3(a, b, 0); break;
		// Axes persist until the next move command, while entries in Down last one frame.
		case "move": Input.Axes["Horizontal"] = a; Input.Axes["Vertical"] = b; break;
		case "jump": Input.Down.Add("Jump"); break;
		case "esc": Input.Down.Add("Escape"); break;
		case "gui": GUI.Clicked = (int)a; break;
		// wait 0 or a negative count runs no frame; an unknown command runs one.
		case "wait": frames = (int)a; break;
		}
		for (int i = 0; i < frames && !Application.HasQuit; i++)
			PlayerLoop.Frame();
		var me = GameObject.FindWithTag("Player")?.transform;
		if (Hud().Trim(',', ' ') != "")
			Console.WriteLine($"{Hud()}, at {me.position} angles {me.rotation.eulerAngles}");
	}

	public static string Hud() => string.Join("\n", GameObject.Scene.SelectMany(o => o.Components.OfType<Text>()).Select(t => t.text)).Replace("\n", ", ");
}
