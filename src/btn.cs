/*
 * Clicked sends Pop to this object and plays the click sound. It then ignores further clicks until
 * a one-second wait ends.
 */
#pragma warning disable 1591

using UnityEngine;
using System.Collections;

[System.Serializable]
public class btn : MonoBehaviour {
	public AudioClip Sound;
	private AudioSource MyAudio;
	private bool Hited=false;
	public virtual void Start (){
		MyAudio = GetComponent<AudioSource>();
	}
	public virtual IEnumerator Clicked (){
		if(!Hited){
			Hited=true;
			gameObject.SendMessage("Pop");
			MyAudio.PlayOneShot(Sound,0.7f);
			yield return new WaitForSeconds(1);
			Hited=false;
		}
	}
}
