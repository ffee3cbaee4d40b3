/*
 * Forwards a Hit message to any object tagged Ball that enters this trigger. On disable, puts the
 * spike back where it was when last enabled.
 */
#pragma warning disable 1591

using UnityEngine;

[System.Serializable]
public class Spike : MonoBehaviour {
	private bool Hited = false;
	private bool isIn;
	public virtual void OnTriggerEnter ( Collider coll  ){
		if(coll.gameObject.tag=="Ball"){
			if (!Hited){
				Hited = true;
				coll.gameObject.SendMessage("Hit");
				Hited = false;
			}
		}
	}
	private Vector3 Pos;
	public virtual void OnEnable (){
		Pos = this.transform.position;
		Hited = false;
	}
	public virtual void OnDisable (){
		this.transform.position = Pos;
	}
}
