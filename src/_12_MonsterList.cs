/*
 * Restores this image to opaque white once monster MN is at most the stored Lv.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
public class _12_MonsterList : MonoBehaviour {

	public int MN;

	// Use this for initialization
	void Start () {
		if(MN <= PlayerPrefs.GetInt("Lv")){
			gameObject.GetComponent<Image> ().color = new Color (1, 1, 1, 1);
		}
	}
}
