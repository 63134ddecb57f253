/*
 * Battle scenes are driven only through Program's Load, Click and Wait, as the input commands
 * would drive them, and their state is read back through GameObject.Find and PlayerPrefs. Dealing
 * is random, so most tests overwrite a card's CardNumber before opening it to force a chosen skill
 * or trap. A Wait of 1.6 s lets a turn resolve, and 2.8 s also covers the new deal.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests : GameTest {

	// A battle scene as the map's GO leaves it, after a first launch: the monster's stats stored.
	static void Battle (int cards = 3, int atk = 2, int hp = 1000) {
		Program.Load ("Lobby");
		PlayerPrefs.SetInt ("MonsterAtkMin", atk);
		PlayerPrefs.SetInt ("MonsterAtkMax", atk);
		PlayerPrefs.SetInt ("MonsterHP", hp);
		PlayerPrefs.SetInt ("MonsterNumber", 0);
		Program.Load ("Battel" + cards);
	}

	/// <summary>
	/// The card list is looked up fresh on every use, because a scene load replaces every object.
	/// </summary>
	static _01_Card[] Cards => GameObject.Find ("CardControl").GetComponent<_02_CardControl> ().Card;
	/// <summary>
	/// Single throws unless exactly one trap, numbered 100 or more, is on the board.
	/// </summary>
	static _01_Card Trap => Cards.Single (c => c.CardNumber >= 100);
	static _01_Card[] Pair => Cards.Where (c => c.CardNumber < 100).GroupBy (c => c.CardNumber).First ().ToArray ();
	// Two cards of each of two skills, ordered a, a, b, b (Battel5).
	static _01_Card[] TwoPairs => Cards.Where (c => c.CardNumber < 100).OrderBy (c => c.CardNumber).ToArray ();
	static bool IsOpen (_01_Card card) => card.GetComponent<Animator> ().GetBool ("Open");
	static int Number (string name) => int.Parse (TextOf (name).TrimStart ('+'));

	static void Open (params _01_Card[] cards) {
		foreach (_01_Card card in cards) {
			Program.Click (card.gameObject.name);
		}
	}

	// The first pair on the board, made the given skill, is matched; the board is dealt anew after.
	static void Match (int skill) {
		_01_Card[] pair = Pair;
		// Both cards get the same number, so opening them counts as a match of that skill.
		pair[0].CardNumber = pair[1].CardNumber = skill;
		Open (pair);
		Program.Wait (2.8f);
	}

	[Fact]
	public void StartButtonWorksOnlyAfterItsDelay () {
		Battle ();
		Animator anim = GameObject.Find ("Start").GetComponent<Animator> ();
		Said ();
		Program.Click ("Start");
		// A click before the 0.8 s delay neither sets Start nor plays a sound.
		Assert.False (anim.GetBool ("Start"));
		Assert.Equal ("", Said ());
		Program.Wait (0.8f);
		Program.Click ("Start");
		Assert.True (anim.GetBool ("Start"));
		Assert.Equal ("sound start\n", Said ());
	}

	[Fact]
	public void DealingMakesPairsOfDistinctSkillsAndOneTrap () {
		Battle (9);
		// Each card's sprite names its number: 3 shows Skills[3], "cure", and 101 shows Traps[1],
		// "poison".
		Assert.All (Cards, c => Assert.Equal (c.CardNumber >= 100 ? Scenes.Traps[c.CardNumber - 100] : Scenes.Skills[c.CardNumber], c.CardImage.sprite.name));
		Assert.InRange (Trap.CardNumber, 100, 103);
		// Nine cards deal four pairs of different skills plus the one trap.
		Assert.Equal (new[] {2, 2, 2, 2}, Cards.Where (c => c.CardNumber < 100).GroupBy (c => c.CardNumber).Select (g => g.Count ()));
	}

	[Fact]
	public void APairCastsItsSkillWithItsSoundsAndTheLastCardIsDealtAnew () {
		Battle ();
		_01_Card[] pair = Pair;
		string skill = Scenes.Skills[pair[0].CardNumber];
		Said ();
		Open (pair[0]);
		Assert.Equal ("sound click\n", Said ());
		Open (pair[1], Trap);
		// A third click, made while two cards are open, leaves the trap closed.
		Assert.False (IsOpen (Trap));
		Program.Wait (1.6f);
		Assert.All (pair, c => Assert.True (c.GetComponent<Animator> ().GetBool ("Disappear")));
		Program.Wait (1.2f);
		string[] sounds = Said ().Split ('\n').Where (l => l.StartsWith ("sound")).ToArray ();
		Assert.Equal (new[] {"sound click", "sound cast", "sound " + skill, "sound deal"}, sounds);
		Assert.All (Cards, c => Assert.False (IsOpen (c) || c.GetComponent<Animator> ().GetBool ("Disappear")));
	}

	[Fact]
	public void DamageSkillsHitWithinTheirRangesAndWeaknessMakesThemOne () {
		Battle ();
		// Each tuple is a skill and the damage range it must deal with player attack 10. Soul (7)
		// is matched twice and must hit 3, then 6.
		foreach (var (skill, min, max) in new[] {(0, 8, 12), (1, 10, 10), (2, 9, 11), (5, 5, 15), (7, 3, 3), (7, 6, 6)}) {
			int hp = Number ("MonsterHPText");
			Match (skill);
			Assert.InRange (hp - Number ("MonsterHPText"), min, max);
		}
		// Trap 103 is weak. Its counter starts at 3, and the next fire hits for 1 and lowers it to
		// 2.
		Trap.CardNumber = 103;
		Open (Trap);
		Program.Wait (1.6f);
		Assert.Equal ("3", TextOf ("Weak"));
		int before = Number ("MonsterHPText");
		Match (0);
		Assert.Equal (before - 1, Number ("MonsterHPText"));
		Assert.Equal ("2", TextOf ("Weak"));
		// The matched thunder and soul, and the weak trap, unlock lobby cards 5, 7 and 10 in the
		// lobby's order.
		Assert.Equal (new[] {1, 1, 1}, new[] {"Card05", "Card07", "Card10"}.Select (PlayerPrefs.GetInt));
	}

	[Fact]
	public void AMissTurnsBothBackAndTheMonsterHitsForGold () {
		Battle (5, atk: 4);
		_01_Card[] cards = TwoPairs;
		int gold = Number ("GetGold");
		Said ();
		Open (cards[0], cards[2]);
		Program.Wait (1.6f);
		// A miss lets the monster hit: 20 - 4 = 16 HP, and the prize shrinks by 2 gold.
		Assert.Equal (16, Number ("HPtext"));
		Assert.Equal (gold - 2, Number ("GetGold"));
		Assert.False (IsOpen (cards[0]) || IsOpen (cards[2]));
		Assert.Contains ("sound hit", Said ());
	}

	[Fact]
	public void PoisonMakesHitsHalfAgainShieldMakesThemOneAndBothCountDown () {
		Battle (5, atk: 4);
		Trap.CardNumber = 101;
		Open (Trap);
		Program.Wait (1.6f);
		Assert.Equal ("3", TextOf ("Poison"));
		_01_Card[] cards = TwoPairs;
		Open (cards[0], cards[2]);
		Program.Wait (1.6f);
		// Under poison, the hit of 4 becomes 6, leaving 14 HP.
		Assert.Equal (20 - 6, Number ("HPtext"));
		Assert.Equal ("2", TextOf ("Poison"));

		cards[0].CardNumber = cards[1].CardNumber = 6;
		Open (cards[0], cards[1]);
		Program.Wait (1.6f);
		Assert.Equal ("2", TextOf ("Shield"));
		cards[3].CardNumber = 100;
		Open (cards[2], cards[3]);
		Program.Wait (1.6f);
		// With the shield up, the joker's hit of 4 does only 1, so 14 - 1 = 13. Shield falls to 1
		// and poison to 0.
		Assert.Equal (13, Number ("HPtext"));
		Assert.Equal (new[] {"1", "0"}, new[] {"Shield", "Poison"}.Select (TextOf));
		Assert.Equal (1, PlayerPrefs.GetInt ("Card11"));
	}

	[Fact]
	public void CureHealsUpToTheMaximumGoldAddsTenAndWindShowsClosedCards () {
		Battle (atk: 4);
		Trap.CardNumber = 100;
		Open (Pair[0], Trap);
		Program.Wait (1.6f);
		// The joker opened as the second card lets the monster hit once. Cure then heals to 20,
		// the maximum, not 16 + 5 = 21.
		Assert.Equal (16, Number ("HPtext"));
		Match (3);
		Assert.Equal (20, Number ("HPtext"));
		int gold = Number ("GetGold");
		Match (8);
		Assert.Equal (gold + 10, Number ("GetGold"));

		_01_Card trap = Trap;
		_01_Card[] pair = Pair;
		pair[0].CardNumber = pair[1].CardNumber = 4;
		Open (pair);
		Program.Wait (1.6f);
		// Wind turns the closed trap face up, and it closes again within the next 0.6 s.
		Assert.True (IsOpen (trap));
		Program.Wait (0.6f);
		Assert.False (IsOpen (trap));
	}

	[Fact]
	public void ATrapAsSecondCardTurnsTheFirstBackAndSealCoversThePictures () {
		Battle (5);
		Trap.CardNumber = 102;
		_01_Card first = Pair[0], trap = Trap;
		Said ();
		Open (first, trap);
		Program.Wait (1.6f);
		Assert.False (IsOpen (first));
		Assert.True (trap.GetComponent<Animator> ().GetBool ("Disappear"));
		Assert.All (Cards, c => Assert.Equal ("seal", c.CardImage.sprite.name));
		// Seal deals no damage, so HP stays at 20.
		Assert.Equal ("20", TextOf ("HPtext"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Card12"));
		Assert.Contains ("sound trap", Said ());
	}

	[Fact]
	public void BeatingTheNewestMonsterWinsAndRaisesLvOnce () {
		// Leaf's 10 damage empties the monster's 10 HP. Monster 0 with Lv 0 is the newest monster,
		// so winning raises Lv to 1. The second win, at Lv 1, leaves it at 1.
		Battle (hp: 10);
		Match (1);
		Assert.Equal ("0", TextOf ("MonsterHPText"));
		Assert.Equal (0, ImageOf ("MonsterHPBar").fillAmount);
		Program.Wait (1.5f);
		Assert.Equal ("Win", TextOf ("WinOrLose"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Lv"));

		Battle (hp: 10);
		Match (1);
		Assert.Equal (1, PlayerPrefs.GetInt ("Lv"));
	}

	[Fact]
	public void LosingShowsLoseHalvesTheGoldAndNigeruAddsNothing () {
		Battle (atk: 25, hp: 30);
		Trap.CardNumber = 100;
		Open (Pair[0], Trap);
		Program.Wait (4);
		Assert.Equal ("0", TextOf ("HPtext"));
		Assert.Equal ("Lose", TextOf ("WinOrLose"));
		// The battle's gold starts at monster HP × 800, here 24000. It loses 2 for the hit and is
		// then halved: 11999. Nigeru returns to the lobby with the gold still at 500.
		Assert.Equal ((30 * 800 - 2) / 2, Number ("GetGold"));

		Program.Click ("Nigeru");
		Program.Wait (1);
		Assert.Equal ("500", TextOf ("Gold"));
	}

	[Fact]
	public void TheAdPaysTheGoldAgainAndGoHomeBanksBoth () {
		Battle (hp: 10);
		Match (1);
		Program.Wait (1.5f);
		Program.Click ("ShowButton");
		// With End hidden, Win's GoHome is inactive, so "click GoHome" reaches the one under LOOK.
		Assert.False (Shown ("End"));
		Assert.Equal ("額外獲得 8000 金幣", TextOf ("LOOKtext"));
		_01_AdmobTest admob = Object.FindObjectsOfType<_01_AdmobTest> ()[0];
		admob.ShowButton ();
		// The ad has just been shown and none is loaded again, so a second showing fails with this
		// message.
		Assert.Equal ("加載失敗.請再試一次", admob.CM.text);

		Program.Click ("GoHome");
		Program.Click ("GoHome");
		Program.Wait (0.5f);
		Assert.StartsWith ("Loading", TextOf ("GOGOtext"));
		Program.Wait (0.2f);
		// 500 + 8000 from the win + 8000 from the ad = 16500.
		Assert.Equal ("16500", TextOf ("Gold"));
	}
}
