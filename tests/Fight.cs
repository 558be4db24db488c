/*
 * Plays the Main and Fight scenes through their buttons and checks the dice. Dice and SetDice read
 * and write the three results of whichever scene is loaded, so a test can fix the dice and then
 * see what a forced-roll button or Mo leaves behind. Each Theory row gives the scene, the button,
 * the value first put on all three dice, the face the button aims at, and the least number of dice
 * that must show it, where 0 means none may.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FightTests : GameTest
{
	/// <summary>
	/// The Main scene is reached by the Play button and is named Main, so every scene other than
	/// Fight falls through to Game.
	/// </summary>
	static int[] Dice()
	{
		return Engine.scene == "Fight" ? new[] { Fight.kq1, Fight.kq2, Fight.kq3 } : new[] { Game.kq1, Game.kq2, Game.kq3 };
	}

	static void SetDice(int kq)
	{
		if (Engine.scene == "Fight") (Fight.kq1, Fight.kq2, Fight.kq3) = (kq, kq, kq);
		else (Game.kq1, Game.kq2, Game.kq3) = (kq, kq, kq);
	}

	[Fact]
	public void Fight_opens_with_music_and_the_heo_hidden()
	{
		Open();
		Tap("Fight");
		Assert.True(Music(Fight));
		Assert.False(Fight.heo.activeInHierarchy);
	}

	[Fact]
	public void The_bowl_opens_once_the_roll_is_done_and_shows_each_die_on_the_board()
	{
		Open();
		Tap("Fight", "XocFight", "MoFight");
		Assert.False(Fight.heo.activeInHierarchy);

		// The first MoFight came before the shake had finished, so the heo stays hidden; after a
		// second the bowl can open.
		Engine.Run(1);
		Tap("MoFight");
		Assert.True(Fight.heo.activeInHierarchy);
		// Sprite files follow the order of GetNameXiNgau's hinh: Bau 1, Cua 3, Tom 6, Ca 2, Ga 4, Nai 5.
		string[] files = { null, "1", "3", "6", "2", "4", "5" };
		// Board cell 1 must show die 1's picture, and so on: a die of 2 (Cua), for example, needs
		// the file Sprites/Hinh/3.
		Assert.Equal(Dice().Select(kq => "Sprites/Hinh/" + files[kq]), new[] { "1", "2", "3" }.Select(cell => Fight.Board.transform.FindChild(cell).GetComponent<UI2DSprite>().sprite2D.name));
	}

	[Fact]
	public void A_forced_roll_is_what_Mo_pays()
	{
		Open();
		Tap("Play", "Money5k", "Nai");
		Engine.Run(1);
		Tap("NutTren", "Mo");
		// A 5k stake on Nai followed by NutTren must leave at least 20000, and the first die must
		// carry the sprite Sprites/5.
		Assert.True(Game.yourMoney >= 20000);
		Assert.Equal("Sprites/5", Game.mo.transform.FindChild("xingau1").GetComponent<SpriteRenderer>().sprite.name);
	}

	[Theory]
	[InlineData("Play", "NutTren", 1, 6, 2)]
	[InlineData("Play", "NutDuoi", 1, 2, 1)]
	[InlineData("Play", "_KoBau", 1, 1, 0)]
	[InlineData("Play", "_KoCua", 2, 2, 0)]
	[InlineData("Play", "_KoTom", 3, 3, 0)]
	[InlineData("Play", "_KoCa", 4, 4, 0)]
	[InlineData("Play", "_KoGa", 5, 5, 0)]
	[InlineData("Play", "_KoNai", 6, 6, 0)]
	[InlineData("Fight", "NutTrenFight", 1, 6, 2)]
	[InlineData("Fight", "NutDuoiFight", 1, 2, 1)]
	[InlineData("Fight", "KoBau", 1, 1, 0)]
	[InlineData("Fight", "KoCua", 2, 2, 0)]
	[InlineData("Fight", "KoTom", 3, 3, 0)]
	[InlineData("Fight", "KoCa", 4, 4, 0)]
	[InlineData("Fight", "KoGa", 5, 5, 0)]
	[InlineData("Fight", "KoNai", 6, 6, 0)]
	public void A_forced_roll_sets_the_dice_that_wait(string scene, string word, int before, int symbol, int atLeast)
	{
		// Row Play, NutTren, 1, 6, 2: all dice start at 1, and afterwards at least two must show
		// 6, the first among them. Row Play, _KoCua, 2, 2, 0: all dice start at 2, and afterwards
		// none may show 2.
		Open();
		Tap(scene, scene == "Play" ? "Xoc" : "XocFight");
		Engine.Run(1);
		SetDice(before);
		Tap(word);

		int count = Dice().Count(kq => kq == symbol);
		Assert.True(atLeast == 0 ? count == 0 : count >= atLeast);
		if (atLeast > 0) Assert.Equal(symbol, Dice()[0]);
	}

	[Theory]
	[InlineData("Play", "random", true)]
	[InlineData("Play", "applyrule", false)]
	[InlineData("Fight", "random", true)]
	[InlineData("Fight", "applyrule", false)]
	public void A_forced_roll_changes_nothing_without_the_rule_or_outside_a_round(string scene, string rule, bool inRound)
	{
		// With random the round is started, and with applyrule it is not; in both cases the forced
		// dice 1, 1, 1 must stay unchanged.
		Open(rule);
		Tap(scene);
		if (inRound) Tap(scene == "Play" ? "Xoc" : "XocFight");
		Engine.Run(1);
		SetDice(1);
		Tap(scene == "Play" ? "NutTren" : "NutTrenFight");
		Assert.Equal(new[] { 1, 1, 1 }, Dice());
	}
}
