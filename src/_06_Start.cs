/*
 * Title start button. It ignores presses for the first 0.8 seconds, then plays sound 5 and sets
 * the Animator's Start flag.
 */
using UnityEngine;

public class _06_Start : MonoBehaviour {
	
	public _05_CoundControl CoundControl;
	private bool CanStart;
	private Animator Anim;

	// Use this for initialization
	void Start () {
		CanStart = false;
		Anim = gameObject.GetComponent<Animator> ();
			Anim.SetBool ("Start", false);
			Invoke ("CanS", .8f);	
	}
	
	void CanS() {
			CanStart = true;
	}
	

	public void StartButton() {
		
		if (CanStart) {
			CoundControl.PlayVoice (5);
			Anim.SetBool ("Start", true);
		}

	}
}
