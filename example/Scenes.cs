/*
 * Builds each scene in code, as Unity would load it from its scene file: the objects, their
 * components, and every field set as the inspector would. Art and sound are blank placeholders,
 * each a Sprite or AudioClip with only a name.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes {

	/// <summary>
	/// A skill's index here is its card number in battle, and the same order names its sprite and
	/// its cast sound; traps are numbered from 100, so card 102 shows Traps[2], "seal", as the
	/// dealing test checks.
	/// </summary>
	public static readonly string[] Skills = {"fire","leaf","ice","cure","wind","thunder","shield","soul","gold"};
	public static readonly string[] Traps = {"joker","poison","seal","weak"};
	/// <summary>
	/// Locked cards and monsters start at this 0.4 alpha; the last lobby test reads it back to tell
	/// locked from unlocked.
	/// </summary>
	static readonly Color Dim = new Color (1, 1, 1, 0.4f);

	/// <summary>
	/// Program.Load calls this before every load, and the indexer overwrites the same keys each
	/// time. Each foreach iteration has its own n, so "Battel9" builds nine cards rather than the
	/// last value of the loop.
	/// </summary>
	public static void Register () {
		SceneManager.builders["Lobby"] = Lobby;
		foreach (int n in new[] {3, 5, 9, 13, 15}) {
			SceneManager.builders["Battel" + n] = () => Battel (n);
		}
	}

	/// <summary>
	/// The constructor puts the object in the scene list. An object made inactive, or placed under
	/// an inactive parent, is invisible to GameObject.Find and so cannot be clicked until something
	/// activates it.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, bool active = true) {
		GameObject go = new GameObject (name);
		go.transform.parent = parent?.transform;
		go.SetActive (active);
		return go;
	}

	/// <summary>
	/// The new object is named after what it holds, and that name is what GameObject.Find and the
	/// click command look up.
	/// </summary>
	static T Add<T> (string name, GameObject parent = null) where T : Component, new() {
		return Obj (name, parent).AddComponent<T> ();
	}

	static Text Label (string name, GameObject parent = null, string text = "") {
		Text label = Add<Text> (name, parent);
		label.text = text;
		return label;
	}

	// A button on go whose onClick calls target's method, as the inspector wires it by name.
	static Button Press (GameObject go, MonoBehaviour target, string method) {
		Button button = go.AddComponent<Button> ();
		// The delegate is bound by method name when the scene is built. A name with no matching
		// parameterless void method makes CreateDelegate throw, so the load fails at once rather
		// than when the button is clicked.
		button.onClick.AddListener ((UnityAction)Delegate.CreateDelegate (typeof(UnityAction), target, method));
		return button;
	}

	/// <summary>
	/// Each placeholder has only a name, one per given name, in order.
	/// </summary>
	static T[] Named<T> (params string[] names) where T : UnityEngine.Object, new() {
		return names.Select (n => new T { name = n }).ToArray ();
	}

	static Animator Anim (GameObject go) {
		return go.AddComponent<Animator> ();
	}

	/// <summary>
	/// Every scene builds its own sound object, because a scene load empties the scene list.
	/// voiceAtk holds one clip per skill in Skills order, which is why a cast prints the skill's
	/// name.
	/// </summary>
	static _05_CoundControl Sound () {
		GameObject go = Obj ("Sound");
		go.AddComponent<AudioSource> ();
		_05_CoundControl sound = go.AddComponent<_05_CoundControl> ();
		sound.voiceCoin = Named<AudioClip> ("click", "cast", "hit", "trap", "deal", "start");
		sound.voiceAtk = Named<AudioClip> (Skills);
		return sound;
	}

	static void Lobby () {
		_05_CoundControl sound = Sound ();
		GameObject ui = Obj ("Lobby");
		_08_ButtonControl buttons = ui.AddComponent<_08_ButtonControl> ();
		buttons.CoundControl = sound;
		buttons.Gold = Label ("Gold", ui);
		// All three pages begin active. Which stay shown is left to the scripts' first frame, and
		// the first lobby test expects only MonsterPage.
		buttons.PageObj = new[] {Obj ("SkillPage", ui), Obj ("AbilityPage", ui), Obj ("MonsterPage", ui)};
		buttons.FBGOOD = Obj ("FBGOOD", ui);
		// Because this starts inactive, its child button cannot be found or clicked until FBGOOD2
		// is shown.
		buttons.FBGOOD2 = Obj ("FBGOOD2", ui, false);
		Press (Obj ("FBGOOD2222222", buttons.FBGOOD2), buttons, "FBGOOD2222222");
		// Each button object is named after the _08_ButtonControl method it calls, so "click
		// Skill" runs Skill.
		foreach (string method in new[] {"Skill", "Ability", "Monster", "FB", "Exittt"}) {
			Press (Obj (method, ui), buttons, method);
		}

		GameObject page = buttons.PageObj[0];
		_09_SkillUI skill = page.AddComponent<_09_SkillUI> ();
		skill.CoundControl = sound;
		skill.CardNow = Add<Image> ("CardNow", page);
		skill.CardDescriptionNow = Label ("CardDescriptionNow", page);
		skill.Card = new Image[13];
		// The traps follow a different order here than in Traps (weak before poison), so weak is
		// card 10 in the lobby but trap 103 in battle.
		string[] cards = Skills.Concat (new[] {"joker", "weak", "poison", "seal"}).ToArray ();
		// Names run "Skill00" to "Skill12". The first four cards (fire, leaf, ice and cure) stay
		// lit with no _13_CardList. From index 4 on, each card is dimmed and given MN "Card04" to
		// "Card12", the same names the tests use as PlayerPrefs keys.
		for (int i = 0; i < 13; i++) {
			string nn = i.ToString ("00");
			Image card = skill.Card[i] = Add<Image> ("Skill" + nn, page);
			card.sprite = new Sprite { name = cards[i] };
			Press (card.gameObject, skill, "Skill" + nn);
			if (i >= 4) {
				card.color = Dim;
				card.gameObject.AddComponent<_13_CardList> ().MN = "Card" + nn;
			}
		}
		// The range 4..9 takes indices 4 to 8, the five skills from wind to gold. The range 9..13
		// takes the four traps at indices 9 to 12.
		buttons.GoodCard = skill.Card[4..9];
		buttons.BadCard = skill.Card[9..13];

		page = buttons.PageObj[1];
		_10_ABYUI aby = page.AddComponent<_10_ABYUI> ();
		aby.ButtonControl = buttons;
		aby.CoundControl = sound;
		aby.AtkText = Label ("AtkText", page);
		aby.HPText = Label ("HPText", page);
		aby.CureText = Label ("CureText", page);
		aby.AtkImage = Add<Image> ("AtkImage", page);
		aby.HPImage = Add<Image> ("HPImage", page);
		aby.CureImage = Add<Image> ("CureImage", page);
		aby.HPB = Press (Obj ("HPB", page), aby, "HPUP");
		aby.AtkB = Press (Obj ("AtkB", page), aby, "ATKUP");
		aby.CureB = Press (Obj ("CureB", page), aby, "CUREUP");

		page = buttons.PageObj[2];
		Anim (page);
		_11_MapUI map = page.AddComponent<_11_MapUI> ();
		map.CoundControl = sound;
		map.isMonsterName = Label ("isMonsterName", page);
		map.Monster = Add<Image> ("MonsterImage", page);
		map.Atk = Label ("Atk", page);
		map.HP = Label ("HP", page);
		map.OOOOOO = Label ("OOOOOO", page);
		map.PageMs = new GameObject[6];
		map.AllMonster = new Image[25];
		// There are 24 monsters on six pages of four. A page is made when i % 4 is 0, so it exists
		// before its first monster. Within each page the names repeat as Monster00 to Monster03.
		// For example, i = 13 lands on Page3 as Monster01 with MN 13.
		for (int i = 0; i < 24; i++) {
			if (i % 4 == 0) {
				map.PageMs[i / 4] = Obj ("Page" + i / 4, page);
			}
			// Since names repeat across pages and Find returns the first active match, a click
			// reaches the shown page's monster only while the other pages are inactive.
			Image monster = map.AllMonster[i] = Add<Image> ("Monster0" + i % 4, map.PageMs[i / 4]);
			monster.sprite = new Sprite { name = "monster" + i };
			monster.color = Dim;
			monster.gameObject.AddComponent<_12_MonsterList> ().MN = i;
			Press (monster.gameObject, map, "Monster0" + i % 4);
		}
		// Slot 24 is the inactive "unknown" image, kept outside the pages.
		map.AllMonster[24] = Obj ("Unknown", page, false).AddComponent<Image> ();
		map.AllMonster[24].sprite = new Sprite { name = "unknown" };
		// Monster i hits for 1 + 2i to 3 + 3i and has 30 + 25i HP. Monster 0 gets 1, 3 and 30, and
		// monster 19 gets 39, 60 and 505.
		map.MinAtk = Enumerable.Range (0, 24).Select (i => 1 + 2 * i).ToArray ();
		map.MaxAtk = Enumerable.Range (0, 24).Select (i => 3 + 3 * i).ToArray ();
		map.MstHP = Enumerable.Range (0, 24).Select (i => 30 + 25 * i).ToArray ();
		map.NeedGoldObj = Obj ("NeedGoldObj", page);
		map.NeedGoldText = Label ("NeedGoldText", map.NeedGoldObj);
		map.GOGOButton = Press (Obj ("GOGOButton", page), map, "GOL").gameObject;
		map.GOGOtext = Label ("GOGOtext", page, "GO").gameObject;
		Press (Obj ("ButtonA", page), map, "ButtonA");
		Press (Obj ("ButtonB", page), map, "ButtonB");
	}

	/// <summary>
	/// n is the number of cards dealt: 3, 5, 9, 13 or 15.
	/// </summary>
	static void Battel (int n) {
		_05_CoundControl sound = Sound ();
		_03_CardJudgment judgment = Obj ("CardJudgment").AddComponent<_03_CardJudgment> ();

		GameObject go = Obj ("CardControl");
		Anim (go);
		_02_CardControl control = go.AddComponent<_02_CardControl> ();
		control.CardJudgment = judgment;
		control.GoodCardImage = Named<Sprite> (Skills);
		control.BadCardImage = Named<Sprite> (Traps);
		control.myListRange = Skills.Length;
		control.myListTrapRange = Traps.Length;
		control.Card = new _01_Card[n];
		for (int i = 0; i < n; i++) {
			go = Obj ("Card" + i);
			// Cards are laid out five to a row; card 7 sits at (2, -1).
			go.transform.position = new Vector3 (i % 5, -i / 5, 0);
			Anim (go);
			_01_Card card = control.Card[i] = go.AddComponent<_01_Card> ();
			card.CardImage = go.AddComponent<SpriteRenderer> ();
			card.CardJudgment = judgment;
			Press (go, card, "OpenCard");
		}

		go = Obj ("Monster");
		go.transform.position = new Vector3 (2, 3, 0);
		Anim (go);
		_04_Monster monster = go.AddComponent<_04_Monster> ();
		monster.CardJudgment = judgment;
		monster.MonsterPhoto = go.AddComponent<SpriteRenderer> ();
		monster.AllMonster = Named<Sprite> (Enumerable.Range (0, 24).Select (i => "monster" + i).ToArray ());
		monster.myBlood = Add<Image> ("MonsterHPBar", go);
		monster.myBloodText = Label ("MonsterHPText", go);
		monster.DamageText = Label ("MonsterDamage", go);
		// The damage text starts hidden, and its Animator is kept for the scripts.
		monster.DamageText.gameObject.SetActive (false);
		monster.DamageAnim = Anim (monster.DamageText.gameObject);

		// End starts inactive, with Win and WhiteC inactive under it. The ShowButton and GoHome
		// under Win stay unclickable until both End and Win are shown.
		GameObject end = Obj ("End", null, false);
		_07_End win = monster.Win = end.AddComponent<_07_End> ();
		win.CardJudgment = judgment;
		win.WhiteC = Obj ("WhiteC", end, false);
		win.Win = Obj ("Win", end, false);
		win.WinOrLose = Label ("WinOrLose", win.Win);

		_01_AdmobTest admob = Obj ("Admob").AddComponent<_01_AdmobTest> ();
		admob.CardJudgment = judgment;
		admob.End = end;
		admob.CM = Label ("CM", win.Win);
		// Two objects are named GoHome, one under Win and one under LOOK. Find returns whichever
		// is active first in creation order.
		Press (Obj ("ShowButton", win.Win), admob, "ShowButton");
		Press (Obj ("GoHome", win.Win), admob, "GoHome");
		admob.LOOK = Obj ("LOOK", null, false);
		admob.LOOKtext = Label ("LOOKtext", admob.LOOK);
		Press (Obj ("GoHome", admob.LOOK), admob, "GoHome");
		admob.GOHOMEIMAGE = Obj ("GOHOMEIMAGE", null, false);
		admob.GOGOtext = Label ("GOGOtext", admob.GOHOMEIMAGE);
		// Nigeru is a root object that is active from the start, so it can be clicked at any time
		// during the battle.
		Press (Obj ("Nigeru"), admob, "Nigeru");

		go = Obj ("Start");
		Anim (go);
		_06_Start start = go.AddComponent<_06_Start> ();
		start.CoundControl = sound;
		Press (go, start, "StartButton");

		judgment.CardNumber = new _01_Card[2];
		// All ten effect objects begin inactive.
		judgment.Effects = Enumerable.Range (0, 10).Select (i => Obj ("Effect" + i, null, false)).ToArray ();
		judgment.Monster = monster;
		judgment.PlayerPos = Obj ("Player");
		judgment.PlayerPos.transform.position = new Vector3 (2, -4, 0);
		judgment.GoldPos = Obj ("GoldPos");
		judgment.GoldPos.transform.position = new Vector3 (4, -4, 0);
		judgment.CardControl = control;
		judgment.CoundControl = sound;
		judgment.HPBar = Add<Image> ("HPBar");
		judgment.HPtext = Label ("HPtext");
		judgment.DamageText = Label ("PlayerDamage");
		judgment.DamageText.gameObject.SetActive (false);
		judgment.DamageAnim = Anim (judgment.DamageText.gameObject);
		judgment.CameraAnim = Anim (Obj ("Camera"));
		judgment.RedAnim = Anim (Obj ("Red"));
		judgment.PoisonText = Label ("Poison");
		judgment.Poisonanim = Anim (judgment.PoisonText.gameObject);
		judgment.WeakTrunText = Label ("Weak");
		judgment.ShieldText = Label ("Shield");
		judgment.GetGoldText = Label ("GetGold");
		judgment.GetGoldanim = Anim (judgment.GetGoldText.gameObject);
	}
}
