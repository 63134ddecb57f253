/*
 * Plays one-shot clips by index on this object's AudioSource: voiceCoin for game events and
 * voiceAtk for each skill number.
 */
using UnityEngine;

public class _05_CoundControl : MonoBehaviour {
	public AudioClip[] voiceCoin;
	public AudioClip[] voiceAtk;
	public void PlayVoice(int index){
			gameObject.GetComponent<AudioSource> ().PlayOneShot (voiceCoin [index]);
	}
	
	public void AtkVoice(int index){
			gameObject.GetComponent<AudioSource> ().PlayOneShot (voiceAtk [index]);
	}
}
