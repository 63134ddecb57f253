/*
 * Stage-select map with six pages of four monsters each, switched by ButtonA and ButtonB, while
 * ShowPage shows the active page object and its label. The MonsterNN handlers pick index
 * Page*4+NN. If that index is at most the stored "Lv", they fill the preview and record the index
 * in MN; otherwise Unknown shows a locked placeholder. GOL then saves the chosen monster's stats
 * to PlayerPrefs and loads the battle scene for that monster's page asynchronously.
 */
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
public class _11_MapUI : MonoBehaviour {

	public _05_CoundControl CoundControl;
	public Text isMonsterName;
	public Image Monster;
	public Image[] AllMonster;
	public Text Atk;
	public Text HP;
	/// <summary>
	/// Current map page, 0 to 5; ButtonA and ButtonB keep it in that range.
	/// </summary>
	int Page;
	public GameObject[] PageMs;
	public Text OOOOOO;
	/// <summary>
	/// MinAtk, MaxAtk and MstHP are indexed by monster number (Page*4 plus slot, up to 23), so each
	/// needs at least 24 entries.
	/// </summary>
	public int[] MinAtk;
	public int[] MaxAtk;
	public int[] MstHP;
	public GameObject NeedGoldObj;
	public Text NeedGoldText;
	/// <summary>
	/// Index of the last unlocked monster shown; Unknown leaves it unchanged.
	/// </summary>
	int MN;
	public GameObject GOGOtext;
	int loading = 0;
	public GameObject GOGOButton;
	Animator anim;
	/// <summary>
	/// Set on the first GOL call, so repeated taps cannot start a second load.
	/// </summary>
	bool LoadStarted;
	int PP;
	string[] MonsterName = {"史來姆","小鶏鶏","飛飛","樹精","火熔龜","魔菇"
		,"小強","晶扇貝","毒來姆","蜂兵","煙蝌蚪","章魚燒","幽幽","火毛基"
		,"眠羊","雪寶寶","普烏來姆","蜥蜴龍","骨拳手","狂暴豬","惡鬼","魯魯"
		,"狂暴樹精","煙蛙"};
	string[] PageInfo = {"牌x3\n●○○○○○","牌x5\n○●○○○○","牌x9\n○○●○○○","牌x13\n○○○●○○","牌x13\n○○○○●○","牌x15\n○○○○○●"};

	// Use this for initialization
	void Start () {
		Page = 0;
		anim = gameObject.GetComponent<Animator> ();
		LoadStarted = false;
		ShowPage ();
		Monster00 ();
	}
	public void ButtonA () {
		if(Page > 0){
			Page -= 1;
			CoundControl.PlayVoice(0);
			ShowPage ();
		}
	}
	public void ButtonB () {
		if(Page < 5){
			Page += 1;
			CoundControl.PlayVoice(0);
			ShowPage ();
		}
	}
	public void GOL () {
		if(!LoadStarted){
			LoadStarted = true;
			anim.SetBool ("GO", true);
			// Pages 3 and 4 load the same scene, so only the monster stats saved in
			// DisplayLoadingScreen differ between them.
			switch(MN / 4){
			case 0: StartCoroutine (DisplayLoadingScreen ("Battel3")); break;
			case 1: StartCoroutine (DisplayLoadingScreen ("Battel5")); break;
			case 2: StartCoroutine (DisplayLoadingScreen ("Battel9")); break;
			case 3: StartCoroutine (DisplayLoadingScreen ("Battel13")); break;
			case 4: StartCoroutine (DisplayLoadingScreen ("Battel13")); break;
			case 5: StartCoroutine (DisplayLoadingScreen ("Battel15")); break;
			}
		}
	}
	IEnumerator DisplayLoadingScreen(string level)
	{
		// Stats are written before the scene changes, and PlayerPrefs outlives the scene swap.
		PlayerPrefs.SetInt ("MonsterAtkMin",MinAtk[MN]);
		PlayerPrefs.SetInt ("MonsterAtkMax",MaxAtk[MN]);
		PlayerPrefs.SetInt ("MonsterHP",MstHP[MN]);
		PlayerPrefs.SetInt ("MonsterNumber",MN);
		// Waits half a second after the GO animator flag is set before starting the load.
		yield return new WaitForSeconds(0.5f);
		AsyncOperation async = Application.LoadLevelAsync (level);
		GOGOtext.GetComponent<Text> ().text = "Loading" + loading.ToString () + "%";
		while (!async.isDone) {
			loading = ((int)(async.progress * 100));
			// Progress times 100 plus 10 is displayed, so a progress of 0.9 reads as Loading100%.
			GOGOtext.GetComponent<Text> ().text = "Loading"+(loading+10).ToString()+"%";
			yield return null;
		}
	}
	void ShowPage () {
		for(int i = 0;i < 6;i++){
			// Exactly one of the six page objects is active.
			PageMs[i].gameObject.SetActive(i == Page);
		}
		OOOOOO.text = PageInfo[Page];
	}
	public void Monster00 () {
		PP = Page * 4;
		CoundControl.PlayVoice(0);
		if(PP <= PlayerPrefs.GetInt("Lv")){
			NeedGoldObj.gameObject.SetActive(false);
			GOGOButton.gameObject.SetActive(true);
			GOGOtext.gameObject.SetActive(true);
			Monster.sprite = AllMonster[PP].sprite;
			Atk.text = MinAtk[PP]+"-"+MaxAtk[PP];
			HP.text = ""+MstHP[PP];
			isMonsterName.text = MonsterName[PP];
			MN = PP;
		}else{
			Unknown ();
		}
	}
	public void Monster01 () {
		PP = Page * 4;
		CoundControl.PlayVoice(0);
		// On page 1 with Lv 5, PP+1 is 5, so this slot opens, while Monster02 on the same page
		// needs Lv 6.
		if(PP+1 <= PlayerPrefs.GetInt("Lv")){
			NeedGoldObj.gameObject.SetActive(false);
			GOGOButton.gameObject.SetActive(true);
			GOGOtext.gameObject.SetActive(true);
			Monster.sprite = AllMonster[PP+1].sprite;
			Atk.text = MinAtk[PP+1]+"-"+MaxAtk[PP+1];
			HP.text = ""+MstHP[PP+1];
			isMonsterName.text = MonsterName[PP+1];
			MN = PP+1;
		}else{
			Unknown ();
		}
	}
	public void Monster02 () {
		PP = Page * 4;
		CoundControl.PlayVoice(0);
		if(PP+2 <= PlayerPrefs.GetInt("Lv")){
			NeedGoldObj.gameObject.SetActive(false);
			GOGOButton.gameObject.SetActive(true);
			GOGOtext.gameObject.SetActive(true);
			Monster.sprite = AllMonster[PP+2].sprite;
			Atk.text = MinAtk[PP+2]+"-"+MaxAtk[PP+2];
			HP.text = ""+MstHP[PP+2];
			isMonsterName.text = MonsterName[PP+2];
			MN = PP+2;
		}else{
			Unknown ();
		}
	}
	public void Monster03 () {
		PP = Page * 4;
		CoundControl.PlayVoice(0);
		if(PP+3 <= PlayerPrefs.GetInt("Lv")){
			NeedGoldObj.gameObject.SetActive(false);
			GOGOButton.gameObject.SetActive(true);
			GOGOtext.gameObject.SetActive(true);
			Monster.sprite = AllMonster[PP+3].sprite;
			Atk.text = MinAtk[PP+3]+"-"+MaxAtk[PP+3];
			HP.text = ""+MstHP[PP+3];
			isMonsterName.text = MonsterName[PP+3];
			MN = PP+3;
		}else{
			Unknown ();
		}
	}

	/// <summary>
	/// AllMonster[24], one past the 24 real monsters, is the placeholder. Hiding the go button
	/// keeps GOL out of reach for a locked pick.
	/// </summary>
	void Unknown (){
		GOGOButton.gameObject.SetActive(false);
		GOGOtext.gameObject.SetActive(false);
		NeedGoldObj.gameObject.SetActive(true);
		NeedGoldText.text = "尚未解鎖";
		Monster.sprite = AllMonster[24].sprite;
		Atk.text = "??-??";
		HP.text = "????";
		isMonsterName.text = "???";
	}
}
