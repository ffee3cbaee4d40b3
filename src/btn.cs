#pragma warning disable 1591

using UnityEngine;
using System.Collections;
using System;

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
			// Pop is sent to this same object, so it needs a handler for Pop.
			gameObject.SendMessage("Pop");
			MyAudio.PlayOneShot(Sound,Convert.ToSingle(0.7));
			// Ignores further taps for one second after a click.
			yield return new WaitForSeconds(Convert.ToSingle(1));
			Hited=false;
		}
	}
}
