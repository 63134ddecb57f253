using UnityEngine;

public class _05_CoundControl : MonoBehaviour {
	public AudioClip[] voiceCoin;
	public AudioClip[] voiceAtk;
	public void PlayVoice(int xx){
			gameObject.GetComponent<AudioSource> ().PlayOneShot (voiceCoin [xx]);
	}
	
	public void AtkVoice(int xx){
			gameObject.GetComponent<AudioSource> ().PlayOneShot (voiceAtk [xx]);
	}
}
