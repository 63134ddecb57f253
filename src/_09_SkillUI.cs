/*
 * Shows one skill card at a time in a detail panel. Start fills the panel with card 0. Each
 * SkillNN button handler plays voice 0 through CoundControl, then copies the sprite of Card[NN]
 * into CardNow and the matching CardDescription entry into CardDescriptionNow. Cards 0 to 3 and
 * card 9 always open. Every other card opens only when the PlayerPrefs key "CardNN" holds 1.
 * Otherwise the click does nothing and the previous card stays on screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class _09_SkillUI : MonoBehaviour {

	public _05_CoundControl CoundControl;
	public Image CardNow;
	public Text CardDescriptionNow;
	public Image[] Card;
	/// <summary>
	/// Entry N is the text shown for Card[N], so both arrays must hold 13 entries in the same
	/// order. Each entry is a bracketed name, a blank line, then the effect.
	/// </summary>
	string[] CardDescription = {"【火球】\n\n給魔物80%-120%傷害","【利葉】\n\n給魔物100%傷害","【冰箭】\n\n給魔物90%-110%傷害","【治癒】\n\n恢復生命","【暴風】\n\n迅速翻開所有牌並復原","【閃電】\n\n給魔物50%-150%傷害","【護盾】\n\n三回合內受到傷害皆轉為1點","【念力】\n\n給魔物40%傷害，並依照使用次數倍增傷害","【金幣】\n\n遊戲結束時額外獲得10金幣","【鬼牌】\n\n無效果","【虛弱】\n\n4回合內給魔物傷害皆轉為1點","【中毒】\n\n3回合內，增加50%受到的傷害","【封印】\n\n遮蔽場上牌的圖案"};

	/// <summary>
	/// Fills the panel before any click so it never starts empty; card 0 needs no unlock.
	/// </summary>
	void Start () {
		CardNow.sprite = Card[0].sprite;
		CardDescriptionNow.text = CardDescription[0];
	}
	public void Skill00(){
		CoundControl.PlayVoice(0);
		CardNow.sprite = Card[0].sprite;
		CardDescriptionNow.text = CardDescription[0];
	}
	public void Skill01(){
		CoundControl.PlayVoice(0);
		CardNow.sprite = Card[1].sprite;
		CardDescriptionNow.text = CardDescription[1];
	}
	public void Skill02(){
		CoundControl.PlayVoice(0);
		CardNow.sprite = Card[2].sprite;
		CardDescriptionNow.text = CardDescription[2];
	}
	public void Skill03(){
		CoundControl.PlayVoice(0);
		CardNow.sprite = Card[3].sprite;
		CardDescriptionNow.text = CardDescription[3];
	}
	public void Skill04(){
		// PlayerPrefs reads a missing key as 0, so a card counts as locked until 1 is stored under
		// its key, and no sound plays for a locked card.
		if(PlayerPrefs.GetInt("Card04") == 1){
			CoundControl.PlayVoice(0);
			CardNow.sprite = Card[4].sprite;
			CardDescriptionNow.text = CardDescription[4];
		}
	}
	public void Skill05(){
		if(PlayerPrefs.GetInt("Card05") == 1){
			CoundControl.PlayVoice(0);
			CardNow.sprite = Card[5].sprite;
			CardDescriptionNow.text = CardDescription[5];
		}
	}
	public void Skill06(){
		if(PlayerPrefs.GetInt("Card06") == 1){
			CoundControl.PlayVoice(0);
			CardNow.sprite = Card[6].sprite;
			CardDescriptionNow.text = CardDescription[6];
		}
	}
	public void Skill07(){
		if(PlayerPrefs.GetInt("Card07") == 1){
			CoundControl.PlayVoice(0);
			CardNow.sprite = Card[7].sprite;
			CardDescriptionNow.text = CardDescription[7];
		}
	}
	public void Skill08(){
		if(PlayerPrefs.GetInt("Card08") == 1){
			CoundControl.PlayVoice(0);
			CardNow.sprite = Card[8].sprite;
			CardDescriptionNow.text = CardDescription[8];
		}
	}
	/// <summary>
	/// Card 9 has no unlock check, like cards 0 to 3.
	/// </summary>
	public void Skill09(){
		CoundControl.PlayVoice(0);
		CardNow.sprite = Card[9].sprite;
		CardDescriptionNow.text = CardDescription[9];
	}
	public void Skill10(){
		if(PlayerPrefs.GetInt("Card10") == 1){
			CoundControl.PlayVoice(0);
			CardNow.sprite = Card[10].sprite;
			CardDescriptionNow.text = CardDescription[10];
		}
	}
	public void Skill11(){
		if(PlayerPrefs.GetInt("Card11") == 1){
			CoundControl.PlayVoice(0);
			CardNow.sprite = Card[11].sprite;
			CardDescriptionNow.text = CardDescription[11];
		}
	}
	public void Skill12(){
		if(PlayerPrefs.GetInt("Card12") == 1){
			CoundControl.PlayVoice(0);
			CardNow.sprite = Card[12].sprite;
			CardDescriptionNow.text = CardDescription[12];
		}
	}
}
