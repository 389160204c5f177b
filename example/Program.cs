// The host's part that Unity plays for the game: it builds the two scenes from the scripts, runs 60
// frames a second of game time, turns typed commands into clicks and prints what the screen shows.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pairs the object whose active flag decides whether a command is offered with the action that
/// command runs. The float is the number typed after the command, or 0 when none is given.
/// </summary>
public static class Program
{
	class Button
	{
		public GameObject shown;
		public System.Action<float> press;
	}

	/// <summary>
	/// Maps each command word to its button. Every scene builder clears and refills this table, so
	/// only the current scene's commands exist.
	/// </summary>
	static Dictionary<string, Button> buttons = new Dictionary<string, Button>();
	/// <summary>
	/// Holds one array per set of three characters. ScreenLine prints the name of the first active
	/// member of each set.
	/// </summary>
	static List<GameObject[]> swappers = new List<GameObject[]>();

	public static void Main()
	{
		// Prints the menu's state before any input is read, then prints one screen line per
		// command until the input ends.
		Load("game_main");
		System.Console.WriteLine(ScreenLine());
		string line;
		while ((line = System.Console.ReadLine()) != null)
			System.Console.WriteLine(Run(line));
	}

	public static void Load(string scene)
	{
		// The builders are registered again on every load and overwrite the same keys. LoadLevel
		// only records the name; the single frame that follows builds the scene and runs Awake,
		// Start and Update once, so the scene exists before the caller reads it.
		Engine.scenes["game_main"] = BuildMain;
		Engine.scenes["game_ep01"] = BuildBattle;
		Application.LoadLevel(scene);
		Frames(1f / 60);
	}

	public static string Run(string command)
	{
		// Runs of spaces produce no empty words, so a blank line just reprints the screen.
		string[] words = command.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return ScreenLine();
		Button button;
		// Numbers use a dot as the decimal point; "wait 0.3" runs 18 frames.
		if (words[0] == "wait")
			Frames(Number(words[1]));
		else if (words[0] == "click")
		{
			// Click sends OnGUI to every live behaviour with the point set. One more frame follows
			// so the effect of a hit button shows.
			Engine.Click(Number(words[1]), Number(words[2]));
			Frames(1f / 60);
		}
		else if (!buttons.TryGetValue(words[0], out button))
			return "unknown command: " + command;
		else if (!button.shown.active)
			return "refused: " + words[0] + " is hidden";
		else
		{
			// The number, if any, is passed to the action; "atk 2", for example, holds the charge
			// for 2 seconds. A frame follows so the press takes effect.
			button.press(words.Length > 1 ? Number(words[1]) : 0);
			Frames(1f / 60);
		}
		return ScreenLine();
	}

	public static string ScreenLine()
	{
		string line = Engine.scene;
		// An lv_txt exists only in the battle scene, so the menu line has no level, power, HP,
		// wind or camera parts.
		lv_txt level = Object.FindObjectOfType<lv_txt>();
		if (level != null)
		{
			wind_setRo wind = Object.FindObjectOfType<wind_setRo>();
			// Wind is printed as direction times strength, so -1 and 100 show as -100. The camera
			// position is printed with two decimals.
			line += " | " + level.txtLv.text + " | power " + Object.FindObjectOfType<player_atk>().slider.value
				+ " | HP " + Object.FindObjectOfType<player_hp>().slider.value + " vs " + Object.FindObjectOfType<player2_hp>().slider.value
				+ " | wind " + wind.windNum * wind.wind + " | camera " + Object.FindObjectOfType<cam_swif>().transform.position;
		}
		foreach (GameObject[] characters in swappers)
			line += " | " + characters.First(c => c.active).name;
		// Lists only the commands whose object is currently active.
		line += " | buttons: " + string.Join(" ", buttons.Where(b => b.Value.shown.active).Select(b => b.Key));
		// FindObjectOfType skips inactive objects, so the win text appears only while the win
		// panel is shown.
		win_ui win = Object.FindObjectOfType<win_ui>();
		if (win != null)
			line += " | " + win.txtBtn.text;
		return line;
	}

	static void BuildMain()
	{
		Clear();
		GameObject menu = new GameObject("menu");
		main_ui ui = menu.AddComponent<main_ui>();
		scr_rate rate = menu.AddComponent<scr_rate>();
		game_rank rank = menu.AddComponent<game_rank>();
		// All three menu commands hang on the menu object, which is never hidden, so they are
		// always offered.
		Add("start", menu, s => ui.btnStart());
		Add("rate", menu, s => rate.btnRate());
		Add("rank", menu, s => rank.btnRank());
		Swapper8 swapper8 = menu.AddComponent<Swapper8>();
		swapper8.character = Characters("dog");
		swapper8.btn_tex = new Texture();
		Swapper9 swapper9 = menu.AddComponent<Swapper9>();
		swapper9.character = Characters("cat");
		swapper9.btn_tex = new Texture();
	}

	static void BuildBattle()
	{
		Clear();
		// The cam and pause commands hang on the canvas, which stays active, so they are offered
		// throughout the battle.
		GameObject canvas = new GameObject("canvas");
		GameObject btnAtk = new GameObject("atk button");
		GameObject[] btnSkill = { new GameObject("skill1 button"), new GameObject("skill2 button"), new GameObject("skill3 button") };
		GameObject btnSkill4 = new GameObject("heal button");
		// These objects start inactive. The game shows the panels itself, and the effect and the
		// weapons serve only as templates that Instantiate copies.
		GameObject paWin = Hidden("win panel");
		GameObject btnPause = Hidden("pause panel");
		GameObject effect = Hidden("effect");
		effect.AddComponent<eff_del>();

		GameObject wind = new GameObject("wind") { tag = "wind" };
		wind_setRo windRo = wind.AddComponent<wind_setRo>();
		windRo.MainRo = new GameObject("wind arrow");
		windRo.MainRo.transform.eulerAngles = new Vector3(0, 180, 0);
		windRo.PiRo = new GameObject("wind mill");

		// The fighters stand at x -2 and x 2, and each spawn point sits one unit above its fighter
		// at the same x.
		GameObject player = Fighter("Player", -2);
		player_atk atk = player.AddComponent<player_atk>();
		atk.weapon = new[] { Projectile("weapon") };
		atk.weapon[0].AddComponent<weapon_atk>().effBomb = effect;
		atk.spawnPosition = Spawn(-2);
		atk.btnSkill = btnSkill;
		atk.slider = Bar("power bar");
		atk.btnAtk = btnAtk;
		player_hp hp = player.AddComponent<player_hp>();
		hp.slider = Bar("player HP bar");
		hp.paWin = paWin;
		hp.btnSkill4 = btnSkill4;
		// Creates thirteen materials, named "body 1" to "body 13", for player_randomMat to pick
		// from.
		player.AddComponent<player_randomMat>().matBody = Enumerable.Range(1, 13).Select(i => new Material { name = "body " + i }).ToArray();

		GameObject player02 = Fighter("player02", 2);
		player2_atk atk2 = player02.AddComponent<player2_atk>();
		atk2.weapon = new[] { Projectile("weapon2") };
		atk2.weapon[0].AddComponent<weapon2_atk>().effBomb = effect;
		atk2.spawnPosition = Spawn(2);
		player2_hp hp2 = player02.AddComponent<player2_hp>();
		hp2.slider = Bar("opponent HP bar");
		hp2.paWin = paWin;

		GameObject camera = new GameObject("camera");
		// This is the start pose; in the tests, four presses of cam bring the camera back to it.
		camera.transform.position = new Vector3(-0.82f, 1.955f, -2.699f);
		camera.transform.eulerAngles = new Vector3(20f, 14.58f, 0f);
		cam_swif cam = camera.AddComponent<cam_swif>();
		canvas.AddComponent<lv_txt>().txtLv = new GameObject("level text").AddComponent<Text>();
		pause_ui pause = canvas.AddComponent<pause_ui>();
		pause.btnPause = btnPause;
		win_ui win = paWin.AddComponent<win_ui>();
		win.txtBtn = new GameObject("next text").AddComponent<Text>();
		ads_loading ads = canvas.AddComponent<ads_loading>();

		// atkDown starts the charge, s seconds of frames pass while it is held, and atk releases
		// it. With "atk 2" that is 120 frames of charging.
		Add("atk", btnAtk, s => { atk.atkDown(); Frames(s); atk.atk(); });
		Add("skill1", btnSkill[0], s => atk.btnSkill1());
		Add("skill2", btnSkill[1], s => atk.btnSkill2());
		Add("skill3", btnSkill[2], s => atk.btnSkill3());
		Add("heal", btnSkill4, s => hp.btnSkill04());
		Add("cam", canvas, s => cam.btnSwif());
		// The pause and resume commands call the same method; the tests expect the first to show
		// the pause panel and the second to hide it.
		Add("pause", canvas, s => pause.btnResume());
		Add("resume", btnPause, s => pause.btnResume());
		Add("retry", btnPause, s => pause.btnRetry());
		Add("menu", btnPause, s => pause.btnMainMenu());
		// Advancing also calls showADS, so each press of next may play a video.
		Add("next", paWin, s => { win.btnNext(); ads.showADS(); });
		Swapper5 swapper5 = canvas.AddComponent<Swapper5>();
		swapper5.character = Characters("hero");
		swapper5.btn_tex = new Texture();
		Swapper6 swapper6 = canvas.AddComponent<Swapper6>();
		swapper6.character = Characters("rival");
		swapper6.btn_tex = new Texture();
		Swapper7 swapper7 = canvas.AddComponent<Swapper7>();
		swapper7.character = Characters("crowd");
		swapper7.btn_tex = new Texture();
	}

	static void Clear()
	{
		buttons.Clear();
		swappers.Clear();
	}

	static void Add(string name, GameObject shown, System.Action<float> press)
	{
		buttons[name] = new Button { shown = shown, press = press };
	}

	/// <summary>
	/// Rounds to whole frames of 1/60 s: 0.0167 gives 1 frame, 0.3 gives 18, and 0 or a negative
	/// time gives none.
	/// </summary>
	static void Frames(float seconds)
	{
		for (int i = 0; i < System.Math.Round(seconds * 60); i++)
			Engine.Step(1f / 60);
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static GameObject Hidden(string name)
	{
		GameObject obj = new GameObject(name);
		obj.SetActive(false);
		return obj;
	}

	static GameObject Fighter(string tag, float x)
	{
		// The name also serves as the tag, which the tests look up with FindWithTag.
		GameObject fighter = new GameObject(tag) { tag = tag };
		fighter.transform.position = new Vector3(x, 0.5f, 0);
		fighter.AddComponent<Renderer>();
		fighter.AddComponent<Animator>();
		// A fighter touches a projectile (radius 0.2) when their centres are less than 0.7 apart.
		fighter.AddComponent<Collider>().radius = 0.5f;
		return fighter;
	}

	static Transform Spawn(float x)
	{
		Transform spawn = new GameObject("spawn point").transform;
		spawn.position = new Vector3(x, 1.5f, 0);
		return spawn;
	}

	static GameObject Projectile(string name)
	{
		GameObject projectile = Hidden(name);
		projectile.AddComponent<Rigidbody>();
		projectile.AddComponent<Collider>().radius = 0.2f;
		return projectile;
	}

	static Slider Bar(string name)
	{
		return new GameObject(name).AddComponent<Slider>();
	}

	static GameObject[] Characters(string name)
	{
		// Registers the set so ScreenLine can report which member is active.
		GameObject[] characters = { new GameObject(name + " 1"), new GameObject(name + " 2"), new GameObject(name + " 3") };
		swappers.Add(characters);
		return characters;
	}
}
