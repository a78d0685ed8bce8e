/*
 * Xunit tests drive the game with the console's own command lines through Program.Run, then check
 * component fields and the HUD string. Load points the scene builder at Program.Build, requests a
 * scene and runs one frame, whose end clears the old scene and builds the new one. Input axes, the
 * mouse position and Time.time are not reset by Load and carry over from test to test.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests {
	static Stats Player => GameObject.FindWithTag("Player").GetComponent<Stats>();
	/// <summary>
	/// Null once no object carries the Enemy tag, which the kill test relies on.
	/// </summary>
	static Stats Enemy => GameObject.FindWithTag("Enemy")?.GetComponent<Stats>();
	static Globals G => GameObject.FindObjectOfType(typeof(Globals)) as Globals;

	static void Load(string scene, params string[] lines) {
		PlayerLoop.BuildScene = Program.Build;
		SceneManager.LoadScene(scene);
		PlayerLoop.Frame();
		// Cleared after the frame, since an exit in an earlier test leaves it set and would stop
		// every later frame.
		Application.HasQuit = false;
		Play(lines);
	}

	static void Play(params string[] lines) {
		foreach (var line in lines)
			Program.Run(line);
	}

	[Fact]
	public void MenuPlayOpensTheGameAndExitQuits() {
		Load("Menu", "play");
		Assert.NotNull(GameObject.FindWithTag("Player"));
		Load("Menu", "exit");
		Assert.True(Application.HasQuit);
	}

	[Fact]
	public void PlayerWalksJumpsAndTurns() {
		// Vertical is 1 for ten frames, the move frame plus nine, before move 0 0 sets it back.
		Load("Game", "wait 2", "move 0 1", "wait 9", "move 0 0");
		Assert.Equal(1.2f, Player.transform.position.z, 2);
		Play("jump");
		Assert.True(Player.transform.position.y > 0);
		Play("wait 50");
		Assert.Equal(0, Player.transform.position.y);
		Play("mouse 800 300", "wait 1", "mouse 400 300");
		Assert.True(Player.transform.rotation.eulerAngles.y > 0);
	}

	[Fact]
	public void EnemyWalksUpAndHitsOnceASecond() {
		Load("Game", "wait 110");
		Assert.Equal(9, Player.HP);
		Assert.InRange(Enemy.transform.position.z, 1, 1.2f);
		Enemy.ATK = 8;
		Play("click 1", "wait 10");
		Assert.Equal(1, Player.HP);
		Play("wait 50");
		Assert.True(Application.HasQuit);
	}

	[Fact]
	public void ClicksHurtRaiseAttackAndKill() {
		Load("Game", "wait 80", "click 0");
		Assert.Equal(9, Enemy.HP);
		Play("click 0", "click 1");
		Assert.Equal(9, Enemy.HP);
		Assert.Contains("Atk: 2", Program.Hud());
		Enemy.HP = 2;
		Play("wait 50", "click 0");
		Assert.Null(Enemy);
		Assert.Contains("Points: 1", Program.Hud());
	}

	[Fact]
	public void WaveButtonHealsAndSendsAStrongerWave() {
		Load("Game", "wait 1");
		Player.HP = 5;
		Play("mouse 800 300", "wait 18", "mouse 400 300", "click 0");
		// The doubled backslash matches a single backslash in the HUD text.
		Assert.Contains("HP: 10\\10", Program.Hud());
		Assert.Contains("Wave: 2", Program.Hud());
		Play("wait 150");
		var wave = GameObject.Scene.FindAll(o => o.tag == "Enemy").ConvertAll(o => o.GetComponent<Stats>());
		Assert.Equal(new[] { (10, 1), (11, 2), (11, 2) }, wave.Select(s => (s.HP, s.ATK)));
	}

	[Fact]
	public void PauseStopsTimeAndSellsUpgrades() {
		Load("Game", "wait 1", "esc");
		var enemy = Enemy.transform.position;
		Play("wait 20");
		Assert.Equal(enemy, Enemy.transform.position);
		G.points = 1;
		// gui 2 makes the second GUI.Button drawn in that one frame return true.
		Play("gui 2");
		G.points = 1;
		Play("gui 2");
		Assert.Equal((2, 1), (Player.ATK, G.points));
		G.points = 101;
		Player.MaxHP = 50;
		Play("gui 3", "gui 4");
		Assert.Equal((1, 50, 1), (Player.def, Player.MaxHP, G.points));
		Play("gui 1", "wait 2");
		Assert.NotEqual(enemy, Enemy.transform.position);
		Play("esc", "gui 5");
		Assert.NotNull(GameObject.FindObjectOfType(typeof(MenuControls)));
	}

	[Fact]
	public void HurtTakesAtLeastOneHP() {
		Load("Game");
		// No frame has run since the build, so no Start has run yet; SendMessage reaches Hurt on
		// whichever player component defines it.
		Player.SendMessage("Hurt", 0);
		Player.def = 5;
		Player.SendMessage("Hurt", 3);
		Assert.Equal(7, Player.HP);
	}
}
