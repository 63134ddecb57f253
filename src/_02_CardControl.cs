/*
 * Deals numbers and sprites onto the card array. ListCard rebuilds the pool of image indices
 * 0..myListRange-1 and the list of free positions. Distribution places one trap when the card
 * count is odd, then matching pairs at random free positions, removing each used index so no pair
 * repeats. Re deals again, resets the judgment, turns all cards face down and restarts the deal
 * animation.
 */
using UnityEngine;
using System.Collections.Generic;

public class _02_CardControl : MonoBehaviour {
	public _01_Card[] Card;

	public int CardQuantity;
	public Sprite[] GoodCardImage;
	public Sprite[] BadCardImage;

	public int myListRange;
	public int myListTrapRange;
	
	public _03_CardJudgment CardJudgment;

	public List<int> CardPos = new List<int>();
	public List<int> myList = new List<int>();
	
	private Animator Anim;

	// Use this for initialization
	void Start () {
		Anim = gameObject.GetComponent<Animator> ();
			// Counts the cards still in play. The judgment lowers it and starts a new deal when it
			// reaches 1 or less.
			CardQuantity = Card.Length;
			ListCard ();
			Distribution ();
	}
	
	public void Re(){
		Start ();
		CardJudgment.Re (false);
		for (int i = 0; i < Card.Length; i++)
		{
				Card[i].RotationAngle();
		}
		Anim.Play ("CardControlAnim", 0, 0);
	}
	
	void ListCard(){
		myList.Clear ();
		CardPos.Clear ();
		for (int i = 0; i < myListRange; i++)
		{
			myList.Add (i);
		}
		for (int i = 0; i < Card.Length; i++)
		{
			CardPos.Add (i);
		}
	}
	
	void Distribution(){
		if (Card.Length % 2 == 1) {
			// Trap numbers run from 100 to 100+myListTrapRange-1. myList is still full here, so
			// trap-100 picks the same index: trap 102 uses BadCardImage[2].
			int trap = Random.Range(100,100+myListTrapRange);
			int pos = Random.Range (0, CardPos.Count);
			Card[CardPos[pos]].CardImage.sprite = BadCardImage[myList[trap-100]];
			Card[CardPos[pos]].CardNumber = trap;
			CardPos.RemoveAt (pos);
		}
			// Makes Card.Length/2 pairs. For example, 9 cards give 1 trap and 4 pairs, which needs
			// myListRange of at least 4.
			for (int i = 0; i < Card.Length / 2; i++)
			{
				int pick = Random.Range(0,myList.Count);
				for (int a = 0; a < 2; a++)
				{
					int pos = Random.Range (0, CardPos.Count);
					Card[CardPos[pos]].CardImage.sprite = GoodCardImage[myList[pick]];
					Card[CardPos[pos]].CardNumber = myList[pick];
					CardPos.RemoveAt (pos);
				}
				myList.RemoveAt (pick);
			}
	}
	
	public void SealAll(){
			for (int n = 0; n < Card.Length; n++)
			{
				// Only the sprites change, so matching still goes by each card's unchanged
				// CardNumber.
				Card[n].CardImage.sprite = BadCardImage[2];
			}
	}
}
