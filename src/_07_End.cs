/*
 * End screen. It shows WhiteC 1.5 seconds after activation and the result panel 0.7 seconds later.
 * isWin is read then, so the value isWun sets right after activating this object is already in
 * place.
 */
using UnityEngine;

public class _07_End : MonoBehaviour {
	public _03_CardJudgment CardJudgment;
	public GameObject WhiteC;
	public GameObject Win;
	public UnityEngine.UI.Text WinOrLose;
	public bool isWin;

	// Use this for initialization
	void Start () {
		Invoke ("WC", 1.5f);
		Invoke ("WC2", 1.5f+.7f);
	}
	
	void WC()
	{
		WhiteC.gameObject.SetActive (true);
	}

	void WC2()
	{
		Win.gameObject.SetActive (true);
		if (isWin) {
			WinOrLose.text = "Win";
		} else {
			WinOrLose.text = "Lose";
		}
	}

}
