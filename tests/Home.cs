/*
 * A base class starts the game through Example.Open with a temporary settings file and an optional
 * local HTTP rule server, then drives it by naming controls to tap. Console output is captured in
 * log, so tests can look for calls such as Application.OpenURL or Handheld.Vibrate. HomeTests
 * check the Home scene: settings loaded from prefs, the useRule answer, the toggles, the quit
 * dialog and the scene buttons. Parallel runs are disabled because Console.SetOut,
 * HttpClient.DefaultProxy and the game's static fields are shared by the whole process.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Opens the game as the start does, with a rule server in the test, and taps through it.</summary>
public abstract class GameTest : IDisposable
{
	/// <summary>
	/// Receives everything written to the console once the constructor redirects it.
	/// </summary>
	protected readonly StringWriter log = new StringWriter();
	/// <summary>
	/// GetTempFileName creates an empty file here, and Dispose deletes it.
	/// </summary>
	protected string prefsFile = Path.GetTempFileName();
	HttpListener server;

	protected GameTest()
	{
		Console.SetOut(log);
	}

	public void Dispose()
	{
		server?.Close();
		File.Delete(prefsFile);
	}

	/// <summary>Opens Home with the saved "key=value" settings; the rule server answers rule, or is not there when rule is null.</summary>
	protected void Open(string rule = "applyrule", params string[] prefs)
	{
		// Binding to port 0 lets the system pick a free port. The listener stops at once so
		// HttpListener can reuse that port.
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		int port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		// With a null rule nothing listens on the port, so the game's request fails. The useRule
		// test expects 1 with nothing saved in that case.
		if (rule != null)
		{
			server = new HttpListener();
			server.Prefixes.Add("http://*:" + port + "/");
			server.Start();
			Task.Run(() =>
			{
				try
				{
					// Every request gets the same body until Dispose closes the server. GetContext
					// then throws, and the catch ends the task.
					while (true)
					{
						HttpListenerContext context = server.GetContext();
						context.Response.OutputStream.Write(Encoding.UTF8.GetBytes(rule));
						context.Response.Close();
					}
				}
				catch (Exception) { }
			});
		}
		// Sends every HttpClient request through the local port, so any URL the game asks for is
		// answered with rule.
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port);
		// Each pref is one "key=value" line. An empty array leaves the file empty, and the
		// defaults apply.
		File.WriteAllLines(prefsFile, prefs);
		// The flag is static and survives between tests, so it is reset before each start.
		UIButtonManager.disableButton = false;
		Example.Open(prefsFile);
	}

	protected static void Tap(params string[] words)
	{
		foreach (string word in words)
		{
			Example.Do(word);
			// One frame after each tap lets the result settle before the next word.
			Engine.Frame();
		}
	}

	/// <summary>
	/// -1 marks a key that was never saved.
	/// </summary>
	protected static int Saved(string key) { return PlayerPrefs.GetInt(key, -1); }
	protected static HomeManager Home { get { return SingletonMono<HomeManager>.instance; } }
	protected static GameManager Game { get { return SingletonMono<GameManager>.instance; } }
	protected static FightManager Fight { get { return SingletonMono<FightManager>.instance; } }
	/// <summary>
	/// Returns the first live object that has a T component. First throws if there is none.
	/// </summary>
	protected static T Find<T>() { return Engine.objects.Select(g => g.GetComponent<T>()).First(c => c != null); }
	protected static string Sprite(GameObject g) { return g.GetComponent<Image>().sprite.name; }
	protected static bool Music(MonoBehaviour manager) { return manager.GetComponent<AudioSource>().isPlaying; }
}

public class HomeTests : GameTest
{
	[Theory]
	[InlineData(false, 1, 0, "Sprites/vibrate", "Sprites/sound", true)]
	[InlineData(true, 0, 1, "Sprites/unvibrate", "Sprites/mute", false)]
	public void Home_opens_with_the_saved_settings(bool saved, int vibrate, int mute, string vibrateIcon, string soundIcon, bool music)
	{
		// An empty prefs list opens with vibrate 1 and mute 0, with music playing.
		Open("applyrule", saved ? new[] { "vibrate=0", "mute=1" } : new string[0]);

		Assert.Equal((vibrate, mute), (HomeManager.vibrate, HomeManager.mute));
		Assert.Equal(vibrateIcon, Sprite(Home.btnvibrate));
		Assert.Equal(soundIcon, Sprite(Home.btnmute));
		Assert.Equal(music, Music(Home));
	}

	[Theory]
	[InlineData("applyrule", 1, 1)]
	[InlineData("random", 0, 0)]
	[InlineData("something else", 0, 0)]
	[InlineData(null, 1, -1)]
	[InlineData("closeapp", -1, -1)]
	public void The_rule_server_sets_useRule(string rule, int useRule, int saved)
	{
		// "applyrule" gives 1 and saves 1. Any other answer gives 0 and saves 0. "closeapp" leaves
		// -1, saves nothing and quits.
		Open(rule);
		// One more frame lets the game handle the server's answer.
		Engine.Frame();

		Assert.Equal(useRule, HomeManager.useRule);
		Assert.Equal(saved, Saved("userule"));
		Assert.Equal(rule == "closeapp", Application.quit);
	}

	[Fact]
	public void Vibrate_flips_the_setting_icon_and_saved_value()
	{
		Open();
		Tap("Vibrate");
		Assert.Equal((0, "Sprites/unvibrate", 0), (HomeManager.vibrate, Sprite(Home.btnvibrate), Saved("vibrate")));
		Tap("Vibrate");
		Assert.Equal((1, "Sprites/vibrate", 1), (HomeManager.vibrate, Sprite(Home.btnvibrate), Saved("vibrate")));
	}

	[Fact]
	public void Sound_flips_mute_icon_saved_value_and_music()
	{
		Open();
		Tap("Sound");
		Assert.Equal((1, "Sprites/mute", 1, false), (HomeManager.mute, Sprite(Home.btnmute), Saved("mute"), Music(Home)));
		Tap("Sound");
		Assert.Equal((0, "Sprites/sound", 0, true), (HomeManager.mute, Sprite(Home.btnmute), Saved("mute"), Music(Home)));
	}

	[Fact]
	public void Back_shows_the_quit_dialog_that_NoQuit_hides_and_Quit_quits()
	{
		Open();
		Tap("Back");
		Assert.True(Home.dialog.activeInHierarchy && Home.COVER.activeInHierarchy);
		Tap("NoQuit");
		Assert.False(Home.dialog.activeInHierarchy || Home.COVER.activeInHierarchy);
		// Both words go in one Tap call, so Quit lands one frame after the dialog opens.
		Tap("Back", "Quit");
		Assert.True(Application.quit);
	}

	[Fact]
	public void The_buttons_lead_to_each_scene_and_Url_opens_the_portal()
	{
		Open();
		foreach (string scene in new[] { "Main", "Fight", "LeaderBoard" })
		{
			// The Main scene is reached through the Play button. The other scenes share their
			// button's name.
			Tap(scene == "Main" ? "Play" : scene);
			Assert.Equal(scene, Engine.scene);
			Tap("Home");
			Assert.Equal("Home", Engine.scene);
		}
		Tap("Url");
		Assert.Contains("Application.OpenURL http://portal.example/", log.ToString());
	}

	[Theory]
	[InlineData("mute=0", true)]
	[InlineData("mute=1", false)]
	public void LeaderBoard_plays_its_music_unless_muted(string mute, bool music)
	{
		Open("applyrule", mute);
		Tap("LeaderBoard");
		Assert.Equal(music, Music(Find<LeaderBoardManager>()));
	}
}
