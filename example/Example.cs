// The start: does the host's part. It builds the scenes Home, Main, Fight and LeaderBoard in code
// (no scene files), runs the frames, taps the buttons that the words name and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Example
{
	/// <summary>The buttons of the loaded scene, by the UIButtonManager method each one calls.</summary>
	static readonly Dictionary<string, GameObject> buttons = new Dictionary<string, GameObject>();

	/// <summary>
	/// Each word is handled in turn: a number such as 0.5 parses as seconds and runs that many 0.02
	/// s frames (25 here), and any other word is one action followed by one frame, a print and one
	/// more second, so that animations and coroutines settle before the next word. The invariant
	/// culture makes 0.5 read the same on every locale.
	/// </summary>
	public static void Main(string[] words)
	{
		// The settings file sits in the temp folder and is reused, so settings saved in one run
		// are read back in the next.
		Open(Path.Combine(Path.GetTempPath(), "dice-playerprefs.txt"));
		Print();
		foreach (string word in words)
		{
			// Once Quit has run, the remaining words are ignored.
			if (Application.quit) return;
			if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
			{
				Engine.Run(seconds);
				Print();
				continue;
			}
			Do(word);
			// This frame lets Update read the key or shake that Do set; Frame clears both at its
			// end, so each lasts exactly one frame.
			Engine.Frame();
			Print();
			if (!Application.quit) Engine.Run(1);
		}
	}

	/// <summary>Opens Home as the app does, on Android, with the settings kept in prefsFile.</summary>
	public static void Open(string prefsFile)
	{
		Application.platform = RuntimePlatform.Android;
		Application.quit = false;
		// Set before any scene is built, so every PlayerPrefs read and write, from Awake on, uses
		// this file.
		PlayerPrefs.file = prefsFile;
		Engine.scenes["Home"] = BuildHome;
		Engine.scenes["Main"] = BuildMain;
		Engine.scenes["Fight"] = BuildFight;
		Engine.scenes["LeaderBoard"] = BuildLeaderBoard;
		// Load runs BuildHome and then wakes what it built, so the managers' fields are already
		// filled when their Awake and Start run.
		Engine.Load("Home");
	}

	/// <summary>Back (the back key), Shake (a strong phone shake), or a tap on the button of that name.</summary>
	public static void Do(string word)
	{
		// The scene reads these in the next frame; the shake vector (2, 2, 0) has a squared length
		// of 8.
		if (word == "Back") Input.key = KeyCode.Escape;
		else if (word == "Shake") Input.acceleration = new Vector3(2, 2, 0);
		else if (buttons.TryGetValue(word, out GameObject button) && button.activeInHierarchy)
			typeof(UIButtonManager).GetMethod(word).Invoke(button.GetComponent<UIButtonManager>(), null);
		else Debug.Log("no " + word + " button on the screen");
	}

	public static void Print()
	{
		Console.WriteLine("[" + Engine.scene + "]");
		// Only root objects start a walk, and children are reached through the recursion, so no
		// object is printed twice.
		foreach (GameObject g in Engine.objects.Where(o => o.transform.parent == null)) Print(g.transform, "");
	}

	/// <summary>One line for each active object that shows something: text, picture or music.</summary>
	static void Print(Transform t, string path)
	{
		GameObject g = t.gameObject;
		// An inactive object hides its whole subtree, because children are only visited after this
		// check.
		if (!g.activeInHierarchy) return;
		path += g.name;
		List<string> parts = new List<string>();
		if (g.GetComponent<UILabel>() is UILabel label) parts.Add("\"" + label.text + "\"");
		if (g.GetComponent<TextMesh>() is TextMesh mesh) parts.Add("\"" + mesh.text + "\"");
		if (g.GetComponent<SpriteRenderer>() is SpriteRenderer sprite && sprite.enabled) parts.Add(sprite.sprite?.name);
		if (g.GetComponent<Image>() is Image image) parts.Add(image.sprite?.name);
		if (g.GetComponent<UI2DSprite>() is UI2DSprite ui && ui.enabled && ui.sprite2D != null) parts.Add(ui.sprite2D.name);
		if (g.GetComponent<AudioSource>() is AudioSource audio && audio.isPlaying) parts.Add("music " + audio.clip.name);
		// A picture component with no sprite adds null, which still makes the object print but
		// without a colon: the blank die mo/xingau1 prints as "  mo/xingau1".
		List<string> named = parts.Where(p => p != null).ToList();
		if (parts.Count > 0) Console.WriteLine("  " + path + (named.Count > 0 ? ": " + string.Join(", ", named) : ""));
		for (int i = 0; i < t.childCount; i++) Print(t.GetChild(i), path + "/");
	}

	static GameObject Obj(string name, GameObject parent = null)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		return g;
	}

	/// <summary>An object drawn with a blank placeholder picture.</summary>
	static GameObject Pic(string name, GameObject parent = null)
	{
		GameObject g = Obj(name, parent);
		g.AddComponent<SpriteRenderer>();
		return g;
	}

	/// <summary>
	/// The key is the UIButtonManager method that Do invokes through reflection, so it must name a
	/// public method with no parameters; the object's own name can differ (the object btnXoc calls
	/// Xoc), and a second button with the same method replaces the first in the table.
	/// </summary>
	static GameObject Button(string method, string name = null, GameObject parent = null)
	{
		GameObject g = Obj(name ?? method, parent);
		g.AddComponent<UIButtonManager>();
		buttons[method] = g;
		return g;
	}

	/// <summary>Starts a scene with its manager, which carries the scene's music.</summary>
	static T Manager<T>() where T : MonoBehaviour
	{
		// Clearing here makes only the new scene's buttons tappable, so each builder must call
		// Manager before it makes any Button.
		buttons.Clear();
		GameObject g = Obj(typeof(T).Name);
		// Every scene gets the Sound/home clip; Resources.Load gives null when no file matches
		// that path.
		g.AddComponent<AudioSource>().clip = (AudioClip)Resources.Load("Sound/home", typeof(AudioClip));
		return g.AddComponent<T>();
	}

	static void BuildHome()
	{
		HomeManager home = Manager<HomeManager>();
		home.btnvibrate = Button("Vibrate", "btnvibrate");
		home.btnvibrate.AddComponent<Image>();
		home.btnmute = Button("Sound", "btnmute");
		home.btnmute.AddComponent<Image>();
		home.dialog = Pic("dialog");
		// Quit and NoQuit are children of dialog, so they print and can be tapped only while
		// dialog is active.
		Button("Quit", null, home.dialog);
		Button("NoQuit", null, home.dialog);
		home.COVER = Pic("COVER");
		foreach (string b in new[] { "Play", "Fight", "LeaderBoard", "Url" }) Button(b);
	}

	static void BuildLeaderBoard()
	{
		Manager<LeaderBoardManager>();
		Button("Home");
	}

	static void BuildMain()
	{
		GameManager game = Manager<GameManager>();
		game.mo = Dice();
		game.up = Pic("up");
		game.diaAnim = Bowl(new UpState(), new XocState());
		game.btnXoc = Button("Xoc", "btnXoc");
		game.btnMo = Button("Mo", "btnMo");
		game.lbMoney = Obj("lbMoney").AddComponent<UILabel>();
		game.bankodutien = Pic("bankodutien");
		game.haydatcuoc = Pic("haydatcuoc");
		game.dangthemtien = Pic("dangthemtien");
		// The count text lies two levels under dangthemtien (dangthemtien/nopthemtien/count), so
		// it shows only while that message does.
		Obj("count", Obj("nopthemtien", game.dangthemtien)).AddComponent<TextMesh>();
		game.cover = Pic("cover");
		// The four messages start hidden; the scene's own code shows them when needed.
		foreach (GameObject message in new[] { game.bankodutien, game.haydatcuoc, game.dangthemtien, game.cover }) message.SetActive(false);
		game.Board = Obj("Board");
		foreach (string cell in new[] { "Bau", "Cua", "Tom", "Ca", "Ga", "Nai" }) Button(cell, null, game.Board);
		foreach (string k in new[] { "1", "2", "5", "10", "20", "50", "100", "200", "500" })
		{
			// Method Money5k, for example, is tapped by that word, while its object is named 5k.
			GameObject stake = Button("Money" + k + "k", k + "k");
			UIButton button = stake.AddComponent<UIButton>();
			button.normalSprite2D = new Sprite("normal");
			button.pressedSprite2D = new Sprite("pressed");
			// The stake starts with its normal sprite, so Print shows "normal" until something
			// swaps it.
			stake.AddComponent<UI2DSprite>().sprite2D = button.normalSprite2D;
		}
		foreach (string b in new[] { "HuyCuoc", "Home", "NutTren", "NutDuoi", "_KoBau", "_KoCua", "_KoTom", "_KoCa", "_KoGa", "_KoNai" }) Button(b);
	}

	static void BuildFight()
	{
		FightManager fight = Manager<FightManager>();
		fight.mo = Dice();
		fight.up = Pic("up");
		fight.diaAnim = Bowl(new UpStateFight(), new XocStateFight());
		fight.btnXoc = Button("XocFight", "btnXoc");
		fight.btnMo = Button("MoFight", "btnMo");
		fight.Board = Obj("Board");
		// The three board cells are plain pictures, not buttons; a word such as 1 would be read as
		// seconds anyway.
		foreach (string cell in new[] { "1", "2", "3" }) Obj(cell, fight.Board).AddComponent<UI2DSprite>();
		fight.heo = Pic("heo");
		foreach (string b in new[] { "NutTrenFight", "NutDuoiFight", "KoBau", "KoCua", "KoTom", "KoCa", "KoGa", "KoNai", "Home" }) Button(b);
	}

	static GameObject Dice()
	{
		GameObject mo = Obj("mo");
		foreach (string die in new[] { "xingau1", "xingau2", "xingau3" }) Pic(die, mo);
		return mo;
	}

	/// <summary>The bowl and its controller: None -(xoc)-> Up -(end)-> Xoc -(mo)-> Mo -(end)-> None.</summary>
	static GameObject Bowl(StateMachineBehaviour up, StateMachineBehaviour xoc)
	{
		// The states form a loop: None waits for the bool xoc, Up lasts 0.3 s (15 frames), Xoc
		// waits for the bool mo, Mo lasts 0.3 s, then None again. UpState's exit clears xoc, so
		// the loop can start again on the next xoc. Only Up and Xoc differ between the two scenes.
		AnimatorState none = new AnimatorState { behaviours = new StateMachineBehaviour[] { new NoneStateFight() }, onBool = "xoc" };
		AnimatorState mo = new AnimatorState { length = 0.3f, behaviours = new StateMachineBehaviour[] { new MoStateFight() }, next = none };
		AnimatorState shake = new AnimatorState { behaviours = new[] { xoc }, onBool = "mo", next = mo };
		none.next = new AnimatorState { length = 0.3f, behaviours = new[] { up }, next = shake };
		GameObject dia = Pic("diaAnim");
		// The Animator enters defaultState in OnEnable, which runs when Load wakes the scene.
		dia.AddComponent<Animator>().defaultState = none;
		return dia;
	}
}
