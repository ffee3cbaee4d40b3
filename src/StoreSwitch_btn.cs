/*
 * One of a pair of store tab buttons. A click plays a sound, greys this button, lights the other
 * one and re-arms it through Clickabe. It then tells the store to use the z axis and sends Message
 * with Value.
 */
#pragma warning disable 1591

using UnityEngine;

[System.Serializable]
public class StoreSwitch_btn : MonoBehaviour {
	public AudioClip Sound;
	private AudioSource MyAudio;
	public GameObject Store;
	public GameObject OtherBtn;
	public Material ActivMat;
	public Material DisActivMat;
	public bool Hited;
	public string Message;
	public float Value=1;
	public virtual void Start (){
		MyAudio = GetComponent<AudioSource>();
	}
	public virtual void Clicked (){
		if(!Hited){
			Hited=true;
			MyAudio.PlayOneShot(Sound,0.7f);
			GetComponent<Renderer>().material = DisActivMat;
			OtherBtn.GetComponent<Renderer>().material = ActivMat;
			OtherBtn.SendMessage("Clickabe");
			Store.SendMessage("SetAxis","z");
			Store.SendMessage(Message,Value);
		}
	}
	public virtual void Clickabe (){
		Hited=false;
	}
}
