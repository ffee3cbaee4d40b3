#pragma warning disable 1591

using UnityEngine;
using System.Collections;

[System.Serializable]
public class Store_btn : MonoBehaviour {
	public AudioClip Sound;
	public GameObject Store;
	public GameObject[] ActivatingObj;
	private bool Hited = false;
	private AudioSource MyAudio;
	public float Wait=1;
	public string Message;
	public bool Stat;
	public bool FromStore;
	public bool Refresh=true;
	public GameObject CoinsToRefresh;
	public virtual void Start (){
		MyAudio = GetComponent<AudioSource>();
	}
	public virtual IEnumerator Clicked (){
		// Hited keeps taps during the wait from starting a second run.
		if(!Hited){
			Hited=true;
			MyAudio.PlayOneShot(Sound,0.7f);
			Store.SendMessage("SetAxis","x");
			// The axis is set to x before the message is sent.
			Store.SendMessage(Message,0);
			yield return new WaitForSeconds(Wait);
			for (int n=0;n<ActivatingObj.Length;n++){
				ActivatingObj[n].active=Stat;
			}
			if(Refresh)CoinsToRefresh.SendMessage("Refresh");
			// Coming from the store, the first object ends in the opposite state to the rest.
			if(this.FromStore)ActivatingObj[0].active=!Stat;
			Hited=false;
		}
	}
	public virtual void OnDisable (){
		// Hiding the button stops its run, so it takes taps again when shown.
		Hited=false;
	}
	public virtual void SetFromStore (bool MyStat  ){
		FromStore=MyStat;
	}
}
