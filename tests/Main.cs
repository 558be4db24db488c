/*
 * MainTests drive the Main betting scene, and the Fight scene for phone shakes. Small helpers read
 * the balance label, the names of marks under a board cell and every floating TextMesh text.
 * BetAndOpen enters Main, places bets, lets the opening roll finish, then overwrites the three
 * dice before Mo, so payouts can be checked against fixed numbers.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MainTests : GameTest
{
	static string Money { get { return Game.lbMoney.text; } }
	/// <summary>
	/// Child names in order: a chip "5000(Clone)", a win "an(Clone)" or a loss "thua(Clone)".
	/// </summary>
	static string[] Marks(string cell) { return Enumerable.Range(0, Cell(cell).childCount).Select(i => Cell(cell).GetChild(i).name).ToArray(); }
	static Transform Cell(string cell) { return Game.Board.transform.FindChild(cell); }
	/// <summary>
	/// Texts of every live TextMesh, such as "-5k" shown after a bet.
	/// </summary>
	static string[] Shown() { return Engine.objects.Select(g => g.GetComponent<TextMesh>()?.text).Where(t => t != null).ToArray(); }

	/// <summary>Bets in Main, waits for the roll, then sets the dice and opens.</summary>
	static void BetAndOpen(int kq1, int kq2, int kq3, params string[] bets)
	{
		Tap("Play");
		Tap(bets);
		// One second lets the opening roll finish. Tapping Mo earlier asks for a bet instead, as a
		// later test shows.
		Engine.Run(1);
		(Game.kq1, Game.kq2, Game.kq3) = (kq1, kq2, kq3);
		// The dice are set after the roll so the roll cannot overwrite them. Mo then pays on these
		// values.
		Tap("Mo");
	}

	[Theory]
	[InlineData("mute=0", "10k", true)]
	[InlineData("money=25000", "25k", true)]
	[InlineData("money=0", "10k", true)]
	[InlineData("mute=1", "10k", false)]
	public void Main_opens_with_the_saved_balance_music_and_rolled_dice(string saved, string money, bool music)
	{
		Open("applyrule", saved);
		Tap("Play");

		Assert.Equal(money, Money);
		Assert.Equal(music, Music(Game));
		// The dice faces already have sprites when Main opens, so a roll ran on entry.
		Assert.NotNull(Game.mo.transform.FindChild("xingau1").GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void A_stake_is_selected_and_one_above_the_balance_shows_the_message()
	{
		Open();
		Tap("Play", "Money5k");
		Assert.Equal(5000, Game.menhGiaDangDanh);
		Assert.Equal("pressed", StakeSprite("5k"));
		Assert.Equal("normal", StakeSprite("1k"));

		Tap("Money20k");
		Assert.True(Game.bankodutien.activeInHierarchy);
		Engine.Run(1.5f);
		Assert.False(Game.bankodutien.activeInHierarchy);
	}

	static string StakeSprite(string button)
	{
		return Engine.objects.First(g => g.name == button).GetComponent<UI2DSprite>().sprite2D.name;
	}

	[Fact]
	public void A_bet_shakes_takes_the_stake_and_puts_a_chip_until_the_money_runs_out()
	{
		Open();
		// Starting from 10k, two 5k bets on Bau leave 0k. The Cua bet is refused and the shortage
		// message shows.
		Tap("Play", "Money5k", "Bau", "Bau", "Cua");

		Assert.True(Game.dangcho);
		Assert.Equal("0k", Money);
		Assert.Equal(10000, Game.dadanh[(int)Loai.Bau]);
		Assert.False(Game.dadanh.ContainsKey((int)Loai.Cua));
		Assert.Equal(new[] { "5000(Clone)", "5000(Clone)" }, Marks("Bau"));
		Assert.Empty(Marks("Cua"));
		Assert.Equal(new[] { "-5k", "-5k" }, Shown());
		Assert.True(Game.bankodutien.activeInHierarchy);
	}

	[Fact]
	public void Shaking_runs_the_bowl_then_rolls_and_clears_the_last_bets_without_refund()
	{
		Open();
		// Bau loses on 2, 2, 2, leaving 9k. Xoc then clears the board without returning the lost
		// stake.
		BetAndOpen(2, 2, 2, "Bau");
		Tap("Xoc");
		Assert.Equal("9k", Money);
		Assert.Empty(Game.dadanh);
		Assert.Empty(Marks("Bau"));
		Assert.False(Game.btnXoc.activeInHierarchy);

		// The bowl is hidden at 0.5 s and back by 0.9 s.
		Engine.Run(0.5f);
		Assert.False(Game.mo.activeInHierarchy);
		Engine.Run(0.4f);
		Assert.True(Game.mo.activeInHierarchy);
	}

	[Theory]
	[InlineData("Play", 1, true)]
	[InlineData("Play", 0, false)]
	[InlineData("Fight", 1, true)]
	public void A_phone_shake_shakes_while_vibrate_is_on(string scene, int vibrate, bool shakes)
	{
		Open("applyrule", "vibrate=" + vibrate);
		Tap(scene, "Shake");
		Assert.Equal(shakes, scene == "Play" ? Game.dangcho : Fight.dangcho);
		Assert.Equal(shakes, log.ToString().Contains("Handheld.Vibrate"));
	}

	[Theory]
	[InlineData("Play")]
	[InlineData("Fight")]
	public void A_phone_held_upright_does_not_shake(string scene)
	{
		Open("applyrule", "vibrate=1");
		Tap(scene);
		// A reading close to gravity alone does not count as a shake.
		Input.acceleration = new Vector3(0.05f, -1.05f, 0);
		Engine.Frame();
		Assert.False(scene == "Play" ? Game.dangcho : Fight.dangcho);
	}

	[Fact]
	public void A_phone_shake_while_a_round_waits_keeps_the_bets()
	{
		Open();
		Tap("Play", "Bau", "Shake");
		Assert.Equal(1000, Game.dadanh[(int)Loai.Bau]);
	}

	[Fact]
	public void Opening_pays_the_bets_on_the_rolled_symbols()
	{
		Open();
		// 5k on Nai with dice 6, 6, 1: 10k − 5k + 2×5k + 5k = 20k, shown as +15k net. The cell
		// gets one win mark for each matching die.
		BetAndOpen(6, 6, 1, "Money5k", "Nai");

		Assert.Equal("20k", Money);
		Assert.Equal(20000, Saved("money"));
		Assert.Equal(new[] { "5000(Clone)", "an(Clone)", "an(Clone)" }, Marks("Nai"));
		Assert.Empty(Marks("Bau"));
		Assert.Contains("+15k", Shown());
	}

	/// <summary>
	/// A 1k bet per cell. Bau wins on die 1 and Ca on 4. For 1, 2, 3: 9k + 2k = 11k. For 1, 1, 1:
	/// 9k + 2k + 1k + 1k = 13k. For 1, 4, 4: 8k + 2k + 3k = 13k. For 1, 5, 6: 8k + 2k = 10k, and
	/// Cua gets a loss mark.
	/// </summary>
	[Theory]
	[InlineData(1, 2, 3, 11000, "Bau", "")]
	[InlineData(1, 1, 1, 13000, "Bau", "")]
	[InlineData(1, 4, 4, 13000, "Bau Ca", "")]
	[InlineData(1, 5, 6, 10000, "Bau", "Cua")]
	public void The_first_die_on_a_bet_pays_twice_its_stake_and_each_further_one_once(int kq1, int kq2, int kq3, int money, string won, string lost)
	{
		Open();
		// RemoveEmptyEntries keeps an empty lost list from adding a bet.
		BetAndOpen(kq1, kq2, kq3, (won + " " + lost).Split(' ', System.StringSplitOptions.RemoveEmptyEntries));

		Assert.Equal(money, Game.yourMoney);
		foreach (string cell in won.Split(' ')) Assert.Contains("an(Clone)", Marks(cell));
		foreach (string cell in lost.Split(' ', System.StringSplitOptions.RemoveEmptyEntries)) Assert.Equal("thua(Clone)", Marks(cell).Last());
	}

	[Fact]
	public void Opening_without_a_bet_or_before_the_roll_asks_for_a_bet()
	{
		Open();
		Tap("Play", "Mo");
		Assert.True(Game.haydatcuoc.activeInHierarchy);
		Engine.Run(2);
		Assert.False(Game.haydatcuoc.activeInHierarchy);

		Tap("Bau", "Mo");
		Assert.True(Game.haydatcuoc.activeInHierarchy && Game.dangcho);
		Assert.Equal("9k", Money);
	}

	[Fact]
	public void Going_broke_turns_the_buttons_off_and_tops_up_after_the_countdown()
	{
		// A 1k balance lost on 2, 2, 2 hits zero. After 1.8 s the buttons are off and the
		// countdown reads 9, so Money5k is ignored. About 9.5 s later the balance is topped up to
		// 10k.
		Open("applyrule", "money=1000");
		BetAndOpen(2, 2, 2, "Bau");
		Assert.Equal("0k", Money);

		Engine.Run(1.8f);
		Assert.True(UIButtonManager.disableButton && Game.dangthemtien.activeInHierarchy);
		Assert.Equal("9", Game.dangthemtien.transform.FindChild("nopthemtien").GetChild(0).GetComponent<TextMesh>().text);
		Tap("Money5k");
		Assert.Equal(1000, Game.menhGiaDangDanh);

		Engine.Run(9.5f);
		Assert.Equal("10k", Money);
		Assert.False(UIButtonManager.disableButton || Game.dangthemtien.activeInHierarchy);
	}

	[Fact]
	public void HuyCuoc_gives_every_stake_back_only_while_a_round_waits()
	{
		Open();
		// With no bets, HuyCuoc shows no text.
		Tap("Play", "HuyCuoc");
		Assert.Empty(Shown());

		// Two 5k bets take 10k. HuyCuoc returns both, shows +10k and clears the chips.
		Tap("Money5k", "Bau", "Cua", "HuyCuoc");
		Assert.Equal("10k", Money);
		Assert.Empty(Game.dadanh);
		Assert.Contains("+10k", Shown());
		Assert.Empty(Marks("Bau"));
	}

	[Fact]
	public void Back_in_Main_or_Fight_loads_Home()
	{
		Open();
		Tap("Play", "Back");
		Assert.Equal("Home", Engine.scene);
		Tap("Fight", "Back");
		Assert.Equal("Home", Engine.scene);
	}
}
