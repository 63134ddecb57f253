/*
 * Lobby tests, each starting from empty PlayerPrefs, click buttons by object name and then read
 * texts, image fills and stored values. Without FirstGame, a lobby load stores starting stats.
 * Tests that set FirstGame = 1 first keep the stats they preset.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class LobbyTests : GameTest {

	static readonly string[] Pages = {"SkillPage", "AbilityPage", "MonsterPage"};

	[Fact]
	public void FirstLaunchStoresStartingStatsAndASecondKeepsThem () {
		Program.Load ("Lobby");
		// First launch stores attack 10, HP 20, cure 5 and 500 gold, with level 0 and no cards
		// unlocked.
		Assert.Equal (new[] {10, 20, 5, 500, 0, 0, 0}, new[] {"PlayerAtk", "PlayerHP", "PlayerCure", "PlayerGold", "Lv", "Card04", "Card12"}.Select (PlayerPrefs.GetInt));
		Assert.Equal ("500", TextOf ("Gold"));
		Assert.Equal (new[] {"MonsterPage"}, Pages.Where (Shown));

		PlayerPrefs.SetInt ("PlayerGold", 42);
		PlayerPrefs.SetInt ("PlayerAtk", 12);
		Program.Load ("Lobby");
		Assert.Equal ("42", TextOf ("Gold"));
		Assert.Equal (12, PlayerPrefs.GetInt ("PlayerAtk"));
	}

	[Fact]
	public void EachPageButtonShowsOnlyItsPageWithAClickAndTheGold () {
		Program.Load ("Lobby");
		foreach (var (button, page, gold) in new[] {("Skill", "SkillPage", 1), ("Ability", "AbilityPage", 2), ("Monster", "MonsterPage", 3)}) {
			// Each page gets a different gold value, so the check proves the Gold text is
			// refreshed on that page's click.
			PlayerPrefs.SetInt ("PlayerGold", gold);
			Said ();
			Program.Click (button);
			Assert.Equal (new[] {page}, Pages.Where (Shown));
			Assert.Equal ("sound click", Said ().Trim ());
			Assert.Equal ("" + gold, TextOf ("Gold"));
		}
	}

	[Fact]
	public void FacebookOpensThePageAndItsRewardIsClaimedOnce () {
		Program.Load ("Lobby");
		Program.Click ("FB");
		// OpenURL prints "open" followed by the address.
		Assert.Contains ("open https://www.facebook.com/examplegamepage/", Said ());
		Program.Click ("FBGOOD2222222");
		// The reward adds 1000 gold once. A later FB click does not bring the reward back, and
		// neither does a reload.
		Assert.Equal (1500, PlayerPrefs.GetInt ("PlayerGold"));
		Assert.Equal ("1500", TextOf ("Gold"));
		Assert.Equal (1, PlayerPrefs.GetInt ("FB"));
		Assert.False (Shown ("FBGOOD") || Shown ("FBGOOD2"));

		Program.Click ("FB");
		Assert.False (Shown ("FBGOOD2"));
		Program.Load ("Lobby");
		Assert.False (Shown ("FBGOOD"));
	}

	[Fact]
	public void ExitClicksAndEndsTheStart () {
		// "click Exittt" quits, which sets Main's quit flag. The loop stops before reading "show",
		// so no object list (and no Gold line) is printed.
		Console.SetIn (new StringReader ("click Exittt\nshow\n"));
		Program.Main ();
		string said = Said ();
		Assert.EndsWith ("sound click\n", said);
		Assert.DoesNotContain ("Gold", said);
	}

	[Fact]
	public void SkillViewerOpensLockedCardsOnlyOnceUnlocked () {
		string[] names = {"fire", "leaf", "ice", "cure", "wind", "thunder", "shield", "soul", "gold", "joker", "weak", "poison", "seal"};
		Program.Load ("Lobby");
		Program.Click ("Skill");
		Assert.Equal ("fire", ImageOf ("CardNow").sprite.name);
		for (int i = 0; i < 13; i++) {
			// Skill03 (cure) is opened first, so a locked card leaves "cure" showing and plays no
			// sound. Cards 0 to 3 and joker (9) are open from the start. Setting Card10 later
			// unlocks weak.
			Program.Click ("Skill03");
			Said ();
			Program.Click ("Skill" + i.ToString ("00"));
			bool open = i <= 3 || i == 9;
			Assert.Equal (open ? names[i] : "cure", ImageOf ("CardNow").sprite.name);
			Assert.Equal (open ? "sound click\n" : "", Said ());
		}
		PlayerPrefs.SetInt ("Card10", 1);
		Program.Click ("Skill10");
		Assert.Equal ("weak", ImageOf ("CardNow").sprite.name);
		Assert.StartsWith ("【虛弱】", TextOf ("CardDescriptionNow"));
	}

	[Fact]
	public void UpgradesCostGoldRaiseStatsAndNeedTheirPrice () {
		Program.Load ("Lobby");
		PlayerPrefs.SetInt ("PlayerGold", 1200);
		Program.Click ("Ability");
		foreach (string button in new[] {"AtkB", "CureB", "CureB", "CureB", "HPB", "HPB"}) {
			Program.Click (button);
		}
		// From 1200 gold the bought steps reach attack 12, HP 25 and cure 7, spending it all. The
		// refused clicks print "not interactable".
		Assert.Equal (new[] {0, 25, 12, 7}, new[] {"PlayerGold", "PlayerHP", "PlayerAtk", "PlayerCure"}.Select (PlayerPrefs.GetInt));
		Assert.Equal (new[] {"0", "體 25", "攻 12", "復 7"}, new[] {"Gold", "HPText", "AtkText", "CureText"}.Select (TextOf));
		// Each fill is the stat over 500, 100 and 30: 25/500, 12/100 and 7/30.
		Assert.Equal (new[] {25 / 500f, 12 / 100f, 7 / 30f}, new[] {"HPImage", "AtkImage", "CureImage"}.Select (n => ImageOf (n).fillAmount));
		string said = Said ();
		Assert.Contains ("sound cast", said);
		Assert.Contains ("CureB is not interactable", said);
		Assert.Contains ("HPB is not interactable", said);
	}

	[Fact]
	public void ReachingACapHidesItsButton () {
		// FirstGame keeps these presets. HP 495 and attack 98 each reach their cap in one step,
		// which hides HPB and AtkB and fills HPImage to 1. CureB stays shown.
		PlayerPrefs.SetInt ("FirstGame", 1);
		PlayerPrefs.SetInt ("PlayerGold", 1000);
		PlayerPrefs.SetInt ("PlayerHP", 495);
		PlayerPrefs.SetInt ("PlayerAtk", 98);
		PlayerPrefs.SetInt ("PlayerCure", 28);
		Program.Load ("Lobby");
		Program.Click ("Ability");
		Program.Click ("HPB");
		Program.Click ("AtkB");
		Program.Click ("CureB");
		Assert.Equal (new[] {"CureB"}, new[] {"HPB", "AtkB", "CureB"}.Where (Shown));
		Assert.Equal (1, ImageOf ("HPImage").fillAmount);
	}

	[Fact]
	public void MapPagesStopAtTheEndsAndGoLoadsTheChosenBattle () {
		Program.Load ("Lobby");
		Said ();
		Program.Click ("ButtonA");
		// ButtonA on the first page does nothing, not even a click sound.
		Assert.Equal ("", Said ());
		for (int i = 0; i < 6; i++) {
			Program.Click ("ButtonB");
		}
		Assert.True (Shown ("Page5") && !Shown ("Page4"));
		Assert.Equal ("牌x15\n○○○○○●", TextOf ("OOOOOO"));
		// Six clicks turn only five pages and stop at Page5; the text shows the last of six pages,
		// with 15 cards.
		Assert.Equal (5, Said ().Split ('\n', StringSplitOptions.RemoveEmptyEntries).Length);
		for (int i = 0; i < 5; i++) {
			Program.Click ("ButtonA");
		}
		Program.Click ("Monster00");
		// Monster00 on the first page is monster 0, with attack 1-3 and HP 30 from the scene's
		// stat formulas.
		Assert.Equal (new[] {"史來姆", "1-3", "30"}, new[] {"isMonsterName", "Atk", "HP"}.Select (TextOf));
		// A page turned after the pick leaves the picked monster, and GO loads that monster's battle.
		Program.Click ("ButtonB");

		Program.Click ("GOGOButton");
		Program.Click ("GOGOButton");
		Program.Wait (0.5f);
		Assert.StartsWith ("Loading", TextOf ("GOGOtext"));
		Program.Wait (0.2f);
		Assert.Equal (new[] {1, 3, 30, 0}, new[] {"MonsterAtkMin", "MonsterAtkMax", "MonsterHP", "MonsterNumber"}.Select (PlayerPrefs.GetInt));
		// Battel3 has only Card0 to Card2.
		Assert.True (Shown ("Card2") && !Shown ("Card3"));
	}

	[Fact]
	public void MonstersPastLvAreUnknownAndPagesThreeAndFourBothLoadBattel13 () {
		PlayerPrefs.SetInt ("FirstGame", 1);
		PlayerPrefs.SetInt ("Lv", 5);
		Program.Load ("Lobby");
		Program.Click ("ButtonB");
		Program.Click ("Monster01");
		// At Lv 5, page 1's Monster01 is monster 5 and is known. Monster02, monster 6, lies past
		// Lv and shows only question marks.
		Assert.Equal ("魔菇", TextOf ("isMonsterName"));
		Program.Click ("Monster02");
		Assert.Equal (new[] {"???", "??-??", "????", "尚未解鎖"}, new[] {"isMonsterName", "Atk", "HP", "NeedGoldText"}.Select (TextOf));
		Assert.Equal ("unknown", ImageOf ("MonsterImage").sprite.name);
		Assert.False (Shown ("GOGOButton"));

		PlayerPrefs.SetInt ("Lv", 23);
		Program.Click ("ButtonB");
		Program.Click ("ButtonB");
		Program.Click ("ButtonB");
		Program.Click ("Monster03");
		Program.Click ("GOGOButton");
		Program.Wait (1);
		// Page 4's Monster03 is 4 × 4 + 3 = 19, whose battle deals 13 cards.
		Assert.Equal (19, PlayerPrefs.GetInt ("MonsterNumber"));
		Assert.True (Shown ("Card12") && !Shown ("Card13"));
	}

	[Fact]
	public void UnlockedMonstersAndCardsLightAndTheRestStayDimmed () {
		PlayerPrefs.SetInt ("FirstGame", 1);
		PlayerPrefs.SetInt ("Lv", 1);
		PlayerPrefs.SetInt ("Card05", 1);
		Program.Load ("Lobby");
		// Lv 1 lights monsters 0 and 1. Card05 lights only Skill05.
		Assert.Equal (new[] {1, 1, 0.4f}, new[] {"Monster00", "Monster01", "Monster02"}.Select (n => ImageOf (n).color.a));
		Program.Click ("Skill");
		Assert.Equal (new[] {0.4f, 1, 0.4f}, new[] {"Skill04", "Skill05", "Skill06"}.Select (n => ImageOf (n).color.a));
	}
}
