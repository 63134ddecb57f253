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
			int TT = Random.Range(100,100+myListTrapRange);
			int RR = Random.Range (0, CardPos.Count);
			Card[CardPos[RR]].CardImage.sprite = BadCardImage[myList[TT-100]];
			Card[CardPos[RR]].CardNumber = TT;
			CardPos.RemoveAt (RR);
		}
			for (int i = 0; i < Card.Length / 2; i++)
			{
				int TT = Random.Range(0,myList.Count);
				for (int a = 0; a < 2; a++)
				{
					int RR = Random.Range (0, CardPos.Count);
					Card[CardPos[RR]].CardImage.sprite = GoodCardImage[myList[TT]];
					Card[CardPos[RR]].CardNumber = myList[TT];
					CardPos.RemoveAt (RR);
				}
				myList.RemoveAt (TT);
			}
	}
	
	public void SealAll(){
			for (int n = 0; n < Card.Length; n++)
			{
				Card[n].CardImage.sprite = BadCardImage[2];
			}
	}
}
