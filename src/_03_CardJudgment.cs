/*
 * Runs the matching turns and the combat of a battle. Each card flip calls NowJudgment, which
 * stores the card in a two-slot buffer. A first flip either remembers its number or triggers a
 * trap (101 poison, 102 seal, 103 weak). A second flip either matches and starts Attack, triggers
 * a trap, or misses and starts Def, where the monster hits the player. The trap, attack and miss
 * coroutines set Can false during their delays and end by calling Re, which clears the buffer,
 * deals again through CardControl when at most one card remains, and, after a full turn, counts
 * down poison, weak and shield. Battle gold, player HP and status counters live here and are read
 * by the monster and ad scripts.
 */
using UnityEngine;
using System.Collections;

public class _03_CardJudgment : MonoBehaviour {
	public bool Can;// 是否能翻牌

	public bool Judgment;// 判斷是否可以開啟第二片的訊號
	public int JudgmentNumber;// 判斷的數字是多少

	/// <summary>
	/// Slot in CardNumber for the next flip. StartCoroutine runs each coroutine up to its first
	/// yield at once, so Can is already false when the second flip returns. That keeps this at 0..2
	/// until Re resets it.
	/// </summary>
	private int OrderCard;// 檢查開到第幾組
	
	public _01_Card[] CardNumber;

	public GameObject[] Effects;

	public _04_Monster Monster;
	public GameObject PlayerPos;
	public GameObject GoldPos;

	public _02_CardControl CardControl;
	public _05_CoundControl CoundControl;

	public int PlayerHP;
	public UnityEngine.UI.Image HPBar;
	public UnityEngine.UI.Text HPtext;
	
	
	private int AtkFire100;
	private int AtkLeaf100;
	private int AtkIce100;
	private int AtkThunder100;
	private int AtkSoul100 ;
	/// <summary>
	/// Starts at 1 and grows with each soul match. With PlayerAtk 10, the soul attacks deal 3, then
	/// 6, then 9.
	/// </summary>
	private int SoulTime;

	public Animator DamageAnim;
	public UnityEngine.UI.Text DamageText;
	public Animator CameraAnim;
	public Animator RedAnim;
	
	private int isPoisonTrun;//中毒回合
	public Animator Poisonanim;
	public UnityEngine.UI.Text PoisonText;
	
	private int isWeakTrun;//虛弱回合
	public UnityEngine.UI.Text WeakTrunText;
	
	private int isShield;//護盾回合
	public UnityEngine.UI.Text ShieldText;
	

	//取得金幣
	public int thisGameGetGold;
	public Animator GetGoldanim;
	public UnityEngine.UI.Text GetGoldText;




	// Use this for initialization
	void Start () {
		// Starting battle gold is MonsterHP times 800, rounded up. MonsterHP 5 gives 4000.
		thisGameGetGold = Mathf.CeilToInt (PlayerPrefs.GetInt("MonsterHP")*800f);
		GetGoldText.text = "+"+thisGameGetGold;
		
		isWeakTrun = isPoisonTrun = isShield = 0;
		SoulTime = 1;
		ShieldText.text  =PoisonText.text=WeakTrunText.text = "0";
		PlayerHP = PlayerPrefs.GetInt ("PlayerHP");
		HPBar.fillAmount = 1;
		HPtext.text = ""+PlayerPrefs.GetInt ("PlayerHP");
		AtkCalculation();
		OrderCard = 0;
		// Empties the two-slot flip buffer for the first turn.
		CardNumber[0] =CardNumber[1]=null;
		JudgmentNumber = -1;
		Judgment = false;
		Can = true;
	}
	
	public void goldX2(){
		thisGameGetGold = thisGameGetGold * 2;
		GetGoldText.text = "+"+thisGameGetGold;
	}
	
		public void goldT2(){
		// Halving rounds up: 5 becomes 3.
		thisGameGetGold = Mathf.CeilToInt(thisGameGetGold * 0.5f);
		GetGoldText.text = "+"+thisGameGetGold;
	}

	void AtkCalculation(){
			// With PlayerAtk 10, fire deals 8..12, leaf exactly 10, ice 9..11 and thunder 5..15,
			// each rounded up.
			AtkFire100 = Mathf.CeilToInt (Random.Range (0.8f, 1.2f)*PlayerPrefs.GetInt ("PlayerAtk"));
			AtkLeaf100 = PlayerPrefs.GetInt ("PlayerAtk");
			AtkIce100 = Mathf.CeilToInt( Random.Range (0.9f, 1.1f)*PlayerPrefs.GetInt ("PlayerAtk"));
			AtkThunder100 = Mathf.CeilToInt (Random.Range (0.5f, 1.5f)*PlayerPrefs.GetInt ("PlayerAtk"));
			AtkSoul100 = Mathf.CeilToInt (PlayerPrefs.GetInt ("PlayerAtk") *0.3f*SoulTime);
	}
	
	//被攻擊
	public void PlayerInjured(int damage){
		CameraAnim.Play ("CameraShake",0,0);
		RedAnim.Play ("Red",0,0);
		
		// Each hit costs 2 battle gold, but gold never drops below 0.
		if (thisGameGetGold > 2) {
			thisGameGetGold = thisGameGetGold - 2;
		} else {
			thisGameGetGold = 0;
		}
		GetGoldText.text = "+"+thisGameGetGold;
		
		// Shield overrides poison and cuts every hit to 1. Without shield, poison multiplies
		// damage by 1.5, rounded up: 5 becomes 8.
		if (isShield > 0) {
			damage = 1;
			PlayerHP = PlayerHP - damage;
		} else {

			if (isPoisonTrun == 0) {
				PlayerHP = PlayerHP - damage;
			} else {
				damage = Mathf.CeilToInt(1.5f*damage);
				PlayerHP = PlayerHP - damage;
			}
		}
		
		DamageText.gameObject.SetActive (true);
		DamageAnim.Play("MonsterDamage",0,0);
		DamageText.text = "-"+damage;
		HPBar.fillAmount = PlayerHP/(PlayerPrefs.GetInt("PlayerHP")*1f);
		HPtext.text = ""+ PlayerHP;
		// At 0 HP, Monster.isWun(false) opens the losing end screen and halves the battle gold.
		if (PlayerHP <= 0) {
			Monster.isWun(false);
			HPtext.text = "0";
		} 
	}
	
	//被治療
	public void PlayerCure(int cure){
		// Healing is capped at the saved maximum in PlayerHP.
		if (PlayerHP + cure > PlayerPrefs.GetInt("PlayerHP")) {
			PlayerHP = PlayerPrefs.GetInt("PlayerHP");
		} else {
			PlayerHP = PlayerHP + cure;
		}
		
		HPBar.fillAmount = PlayerHP/(PlayerPrefs.GetInt("PlayerHP")*1f);
		HPtext.text = ""+ PlayerHP;
	}
	
	public void NowJudgment(int number,_01_Card card){
		if (Can) {
			CardNumber[OrderCard] = card;
			OrderCard++;
			CoundControl.PlayVoice(0);
			// First flip. Judgment becomes true even for a trap, but the trap coroutine's
			// Re(false) clears it again.
			if (Judgment == false) {
				if (number == 101) {
					print ("中毒了");
					StartCoroutine(Poison(0));
				} else if (number == 102) {
					print ("封印了");
					StartCoroutine(Seal(0));
				} else if (number == 103) {
					print ("虛弱了");
					StartCoroutine(WeakAtk(0));
				} else {
					JudgmentNumber = number;
				}
				Judgment = true;
			} else if (JudgmentNumber == number) {
				print ("攻擊!!!!，編號是"+JudgmentNumber+"號" );
					StartCoroutine(Attack(JudgmentNumber));
			} else if (number == 101) {
				print ("中毒了");
				StartCoroutine(Poison(1));
			} else if (number == 102) {
				print ("封印了");
				StartCoroutine(Seal(1));
			} else if (number == 103) {
				print ("虛弱了");
				StartCoroutine(WeakAtk(1));
			} else {
				// A non-trap card that doesn't match the first one leads to the monster's
				// counterattack.
				print("錯誤!!!!");
				StartCoroutine("Def");
			}
		}
	}
	
	/// <summary>
	/// nextTurn is false after traps and a new deal, so status counters tick only after an attack
	/// or a miss.
	/// </summary>
	public void Re(bool nextTurn){
		CardNumber[0] = null;
		CardNumber[1] = null;
		OrderCard = 0;
		JudgmentNumber = -1;
		Judgment = false;
		Can = true;
		// When at most one card is left, deal again after a second. CardControl.Re resets
		// CardQuantity to the full count before it calls Re(false), so this does not repeat.
		if (CardControl.CardQuantity <= 1) {
				StartCoroutine("CardRe");
		}
		if (nextTurn) {
			if (isPoisonTrun > 0) {
				isPoisonTrun--;
			}

			// Poison visuals turn off once its counter reaches 0.
			if (isPoisonTrun <= 0) {
				Poisonanim.SetBool ("isPoison", false);
				Effects[6].gameObject.SetActive(false);
			}
			if (isWeakTrun > 0) {
				isWeakTrun--;
			}
			if (isShield > 0) {
				isShield--;
			}
		}
		PoisonText.text = ""+isPoisonTrun;
		WeakTrunText.text = ""+isWeakTrun;
		ShieldText.text = ""+isShield;
	}
	
	IEnumerator CardRe()
	{
		yield return new WaitForSeconds(1);
		CardControl.Re();
		CoundControl.PlayVoice(4);
	}

	IEnumerator WeakAtk(int trapOrder){
		// The first time an effect happens, its CardNN flag is set to 1. These are the flags the
		// lobby seeds to 0.
		if (PlayerPrefs.GetInt ("Card10") == 0) {
			PlayerPrefs.SetInt ("Card10",1);
		}
		
		Can = false;
		isWeakTrun = 3;
		yield return new WaitForSeconds(1);
		// trapOrder 0 means the trap was the first flip, so only it is removed. With 1, the first
		// card turns back face down and only the trap is removed. Either way the count drops by
		// one.
		if (trapOrder == 0) {
			CardNumber[0].DisappearCard();
			CardControl.CardQuantity = CardControl.CardQuantity - 1;
		} else {
			CardNumber[0].RotationAngle();
			CardNumber[1].DisappearCard();
			CardControl.CardQuantity = CardControl.CardQuantity - 1;
		}
		CoundControl.PlayVoice(3);
		yield return new WaitForSeconds(0.5f);
		Re (false);
	}

	IEnumerator Seal(int trapOrder){
		if (PlayerPrefs.GetInt ("Card12") == 0) {
			PlayerPrefs.SetInt ("Card12",1);
		}
		Can = false;
		yield return new WaitForSeconds(1);
		if (trapOrder == 0) {
			CardNumber[0].DisappearCard();
			CardControl.CardQuantity = CardControl.CardQuantity - 1;
		} else {
			CardNumber[0].RotationAngle();
			CardNumber[1].DisappearCard();
			CardControl.CardQuantity = CardControl.CardQuantity - 1;
		}
		
		CoundControl.PlayVoice(3);
		// Every face is replaced by the same image while the numbers stay, so the player must
		// match from memory.
		CardControl.SealAll ();
		yield return new WaitForSeconds(0.5f);
		Re (false);
	}

	IEnumerator Poison(int trapOrder){
		if (PlayerPrefs.GetInt ("Card11") == 0) {
			PlayerPrefs.SetInt ("Card11",1);
		}
		Can = false;
		yield return new WaitForSeconds(1);
		Poisonanim.SetBool("isPoison",true);
		Effects[6].gameObject.SetActive(true);
		// Set after the trap and followed by Re(false), so all three turns count down only on
		// later full turns.
		isPoisonTrun = 3;
		if (trapOrder == 0) {
			CardNumber[0].DisappearCard();
			CardControl.CardQuantity = CardControl.CardQuantity - 1;
		} else {
			CardNumber[0].RotationAngle();
			CardNumber[1].DisappearCard();
			CardControl.CardQuantity = CardControl.CardQuantity - 1;
		}
		
		CoundControl.PlayVoice(3);
		yield return new WaitForSeconds(0.5f);
		Re (false);
	}

	IEnumerator Attack(int skill){
		Can = false;
		// Both matched cards leave play right away.
		CardControl.CardQuantity = CardControl.CardQuantity - 2;
		Effects[9].transform.position = CardNumber[1].transform.position;
		// The effect is switched off now and on after the delay, which restarts it at the second
		// card.
		Effects[9].gameObject.SetActive(false);
		yield return new WaitForSeconds(1);
		Effects[9].gameObject.SetActive(true);
		CardNumber[0].DisappearCard();
		CardNumber[1].DisappearCard();
		CoundControl.PlayVoice(1);

		// Skills 0, 1, 2, 5 and 7 fly to the monster, 8 flies to the gold counter, and 3, 4 and 6
		// fly to the player.
		if (skill <= 2 || skill == 5 || skill == 7) {
			LeanTween.move(Effects[9],Monster.transform.position,0.5f);
		} else if (skill == 8) {
			LeanTween.move(Effects[9],GoldPos.transform.position,0.5f);
		} else {
			LeanTween.move(Effects[9],PlayerPos.transform.position,0.5f);
		}
		yield return new WaitForSeconds(0.5f);
		CoundControl.AtkVoice(skill);
		if (skill <= 2 || skill == 5 || skill == 7) {
			
			Effects[skill].gameObject.SetActive(false);
			Effects[skill].gameObject.SetActive(true);
			// While weak, every damage skill deals 1, but the soul counter still grows.
			if (isWeakTrun == 0) {
				if (skill == 0) {
					Monster.Injured (AtkFire100);
				} else if (skill == 1) {
					Monster.Injured (AtkLeaf100);
				} else if (skill == 2) {
					Monster.Injured (AtkIce100);
				}else if (skill == 5) {//===========雷神空能成就===========
					if (PlayerPrefs.GetInt ("Card05") == 0) {
						PlayerPrefs.SetInt ("Card05",1);
					}		
					Monster.Injured (AtkThunder100);
				} else if (skill == 7) {				
					if (PlayerPrefs.GetInt ("Card07") == 0) {
						PlayerPrefs.SetInt ("Card07",1);
					}		
					SoulTime++;
					Monster.Injured (AtkSoul100);
				}
			} else {
				if (skill == 0) {
					Monster.Injured (1);
				} else if (skill == 1) {
					Monster.Injured (1);
				} else if (skill == 2) {
					Monster.Injured (1);
				}else if (skill == 5) {//===========雷神空能成就===========
					if (PlayerPrefs.GetInt ("Card05") == 0) {
						PlayerPrefs.SetInt ("Card05",1);
					}		
					Monster.Injured (1);
				} else if (skill == 7) {				
					if (PlayerPrefs.GetInt ("Card07") == 0) {
						PlayerPrefs.SetInt ("Card07",1);
					}		
					SoulTime++;
					Monster.Injured (1);
				}
			}
				// Rolls new random attack values, but only after a damage skill.
				AtkCalculation ();
				
			} else if (skill == 3) {
				PlayerCure(PlayerPrefs.GetInt ("PlayerCure"));
				Effects[skill].gameObject.SetActive(false);
				Effects[skill].gameObject.SetActive(true);
			} else if (skill == 4) {
				if (PlayerPrefs.GetInt ("Card04") == 0) {
					PlayerPrefs.SetInt ("Card04",1);
				}	
				Effects[skill].gameObject.SetActive(false);
				Effects[skill].gameObject.SetActive(true);
				// Lets the player peek at each card not yet open, 0.1 seconds apart. Removed cards
				// have isOpen true and are skipped, and Re(true) waits until the loop ends.
				for (int i = 0; i < CardControl.Card.Length; i++)
				{
					if (CardControl.Card[i].isOpen == false) {
						CardControl.Card[i].windOpen ();
						yield return new WaitForSeconds(0.1f);
					}
				}
				
			} else if (skill == 6) {
				if (PlayerPrefs.GetInt ("Card06") == 0) {
					PlayerPrefs.SetInt ("Card06",1);
				}	
				// Re(true) just below lowers this to 2 at once, so the shield covers the next two
				// turns.
				isShield = 3;
			} else if (skill == 8) {
				if (PlayerPrefs.GetInt ("Card08") == 0) {
					PlayerPrefs.SetInt ("Card08",1);
				}	
				thisGameGetGold = thisGameGetGold + 10;
				GetGoldanim.Play("GetGold",0,0);
				GetGoldText.text = "+"+thisGameGetGold;
				print("得到錢");
			}

		Re (true);
	}

	IEnumerator Def(){
		// Integer Random.Range excludes the upper bound, so the +1 makes MonsterAtkMax possible:
		// min 2 and max 4 give 2..4.
		int Hurt =  Random.Range (PlayerPrefs.GetInt("MonsterAtkMin"),(1 + PlayerPrefs.GetInt("MonsterAtkMax")));
		Can = false;
		yield return new WaitForSeconds(1);
		// A miss turns both cards back face down so they can be flipped again.
		CardNumber[0].RotationAngle();
		CardNumber[1].RotationAngle();
		CoundControl.PlayVoice(2);
		PlayerInjured (Hurt);
		
		yield return new WaitForSeconds(0.5f);
		Re (true);
	}

}
