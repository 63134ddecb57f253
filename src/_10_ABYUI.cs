/*
 * Upgrade shop for three player stats kept in PlayerPrefs: attack, health and cure. Each purchase
 * handler subtracts gold, raises one stat and plays voice 1. It then calls HideCappedButtons to
 * hide the buttons of capped stats, and RE to redraw texts, fill bars and button states from the
 * stored values.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class _10_ABYUI : MonoBehaviour {

	public _08_ButtonControl ButtonControl;
	public Text AtkText;
	public Text HPText;
	public Text CureText;
	public Image AtkImage;
	public Image HPImage;
	public Image CureImage;
	public Button HPB;
	public Button AtkB;
	public Button CureB;
	public _05_CoundControl CoundControl;

	void Start () {
		ButtonControl.GoldRe ();
		HideCappedButtons ();
		RE ();
	}

	void RE () {
		ButtonControl.GoldRe ();
		AtkText.text = "攻 "+PlayerPrefs.GetInt("PlayerAtk");
		HPText.text = "體 "+PlayerPrefs.GetInt("PlayerHP");
		CureText.text = "復 "+PlayerPrefs.GetInt("PlayerCure");
		// Bars are scaled to the same caps HideCappedButtons uses: attack 100, HP 500, cure 30. For
		// example, attack 50 fills half the bar.
		AtkImage.fillAmount = PlayerPrefs.GetInt("PlayerAtk")/100f;
		HPImage.fillAmount = PlayerPrefs.GetInt("PlayerHP")/500f;
		CureImage.fillAmount = PlayerPrefs.GetInt("PlayerCure")/30f;
		// Buttons stay visible but disabled while gold is below the price: 200 for HP and attack,
		// 400 for cure.
		HPB.interactable = PlayerPrefs.GetInt ("PlayerGold") >= 200;
		AtkB.interactable = PlayerPrefs.GetInt ("PlayerGold") >= 200;
		CureB.interactable = PlayerPrefs.GetInt ("PlayerGold") >= 400;
	}
	/// <summary>
	/// Hides a button once its stat reaches the cap, and nothing here shows it again.
	/// </summary>
	void HideCappedButtons () {
		if (PlayerPrefs.GetInt ("PlayerHP") >= 500) {
			HPB.gameObject.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("PlayerAtk") >= 100) {
			AtkB.gameObject.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("PlayerCure") >= 30) {
			CureB.gameObject.SetActive (false);
		}
	}
	public void HPUP () {
		// Affordability is enforced only by the interactable flag set in RE. This method takes 200
		// gold and adds 5 HP without checking either value.
		PlayerPrefs.SetInt("PlayerGold",PlayerPrefs.GetInt("PlayerGold") - 200);
		PlayerPrefs.SetInt("PlayerHP",PlayerPrefs.GetInt("PlayerHP") + 5);
		CoundControl.PlayVoice (1);
		HideCappedButtons ();
		RE ();
	}
	public void ATKUP () {
		PlayerPrefs.SetInt("PlayerGold",PlayerPrefs.GetInt("PlayerGold") - 200);
		PlayerPrefs.SetInt("PlayerAtk",PlayerPrefs.GetInt("PlayerAtk") + 2);
		CoundControl.PlayVoice (1);
		HideCappedButtons ();
		RE ();
	}
	public void CUREUP () {
		PlayerPrefs.SetInt("PlayerGold",PlayerPrefs.GetInt("PlayerGold") - 400);
		PlayerPrefs.SetInt("PlayerCure",PlayerPrefs.GetInt("PlayerCure") + 1);
		CoundControl.PlayVoice (1);
		HideCappedButtons ();
		RE ();
	}
}
