/*
 * Restores this image to opaque white when the PlayerPrefs key named MN holds 1.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
public class _13_CardList : MonoBehaviour {

	public string MN;

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt(MN) == 1){
			gameObject.GetComponent<Image> ().color = new Color (1, 1, 1, 1);
		}
	}
}
