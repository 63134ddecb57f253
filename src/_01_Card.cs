/*
 * One flippable card. OpenCard flips it through the Animator's Open flag and reports its number to
 * the judgment. DisappearCard plays the removal after a match or trap, RotationAngle turns it face
 * down, and windOpen lets the player peek at a closed card for half a second.
 */
using UnityEngine;
using System.Collections;

public class _01_Card : MonoBehaviour {

	public int CardNumber;

	public SpriteRenderer CardImage;

	public _03_CardJudgment CardJudgment;

	public bool isOpen;

	private Animator Anim;

	// Use this for initialization
	void Start () {
		Anim = gameObject.GetComponent<Animator> ();
		isOpen =false;
	}
	
	public void RotationAngle(){
		isOpen =false;
		Anim.SetBool ("Open", false);
		Anim.SetBool ("Disappear", false);
	}
	
	public void OpenCard(){
		// Flips only while the judgment allows it and the card isn't already open, so tapping an
		// open card again does nothing.
		if ((CardJudgment.Can) && (! Anim.GetBool ("Open"))) {
			isOpen = true;
			Anim.SetBool ("Open", true);
			CardJudgment.NowJudgment(CardNumber,this);
		}
	}

	public void DisappearCard(){
		isOpen = true;
		if (Anim.GetBool ("Open")) {
			Anim.SetBool ("Disappear", true);
		}
	}
	
	public void windOpen(){
		if (!Anim.GetBool ("Open")) {
			StartCoroutine("windClose");
		}
	}

	IEnumerator windClose()
	{
		Anim.SetBool ("Open", true);
		yield return new WaitForSeconds(0.5f);
		Anim.SetBool ("Open", false);
	}
}
