/*
 * Holds the monster's HP, read from MonsterHP, shows its sprite chosen by MonsterNumber, and
 * applies damage from card attacks. isWun ends the battle for both outcomes. It activates the end
 * screen; on a win it unlocks the next level and plays the death animation, and on a loss it
 * halves the battle gold.
 */
using UnityEngine;
using System.Collections;

public class _04_Monster : MonoBehaviour {
	private Animator Anim;

	private int HP;

	public UnityEngine.UI.Image myBlood;
	public UnityEngine.UI.Text myBloodText;
	public Animator DamageAnim;
	public UnityEngine.UI.Text DamageText;

	public SpriteRenderer MonsterPhoto;
	public Sprite[] AllMonster;

	public _07_End Win;
	public _03_CardJudgment CardJudgment;

	// Use this for initialization
	void Start () {
		Anim = gameObject.GetComponent<Animator> ();
		HP  =PlayerPrefs.GetInt ("MonsterHP");
		myBloodText.text = ""+ HP;
		myBlood.fillAmount = 1;
		MonsterPhoto.sprite = AllMonster[PlayerPrefs.GetInt("MonsterNumber")];
	}
	
	public void Injured(int damage){
		Anim.Play("Monster_Injured",0,0);
		DamageText.gameObject.SetActive (true);
		DamageAnim.Play ("MonsterDamage", 0, 0);
		DamageText.text = "-"+damage;
			HP = HP - damage;
			myBloodText.text = ""+ HP;
			// Float division gives the remaining fraction. For example, 30 of 50 gives 0.6.
			myBlood.fillAmount = HP/(PlayerPrefs.GetInt("MonsterHP")*1f);
			if (HP <= 0) {
				isWun(true);
				myBloodText.text = "0";
			}
	}

	public void isWun(bool win){
			Win.gameObject.SetActive (true);
			if (win) {
				Win.isWin = true;
				// Lv advances only when beating the highest unlocked monster, so replaying earlier
				// ones unlocks nothing.
				if (PlayerPrefs.GetInt ("Lv") == PlayerPrefs.GetInt ("MonsterNumber")) {
					PlayerPrefs.SetInt ("Lv", PlayerPrefs.GetInt ("Lv") + 1 );
				}
				StartCoroutine("Winner");
			}else {
				Win.isWin = false;
				CardJudgment.goldT2();
			}			
	}
	IEnumerator Winner()
	{
		yield  return new WaitForSeconds(0.5f);
		Anim.SetBool ("Die",true);
	}
}
