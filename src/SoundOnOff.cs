/*
 * Toggles either sound or vibration, chosen by isVibreur, and saves the state under PrefName,
 * where 1 means on and is the default. Start loads the state and Check applies it. On sets the
 * listener volume to 1 or sends SetVibration true to the camera; off does the reverse. Each state
 * also swaps the icon texture and the button material. Clicked flips the state, saves it, then
 * ignores further clicks for one second.
 */
#pragma warning disable 1591

using UnityEngine;
using System.Collections;

[System.Serializable]
public class SoundOnOff : MonoBehaviour {
	public GameObject MyCamera;
	public Texture Texture1;
	public Texture Texture3;
	public Material Mat1;
	public Material Mat3;
	public GameObject Icone;
	public int Stat = 1;
	public string PrefName;
	private bool Hited = false;
	public bool isVibreur;
	public virtual void Start (){
		Stat = PlayerPrefs.GetInt(PrefName,1);
		Check();
	}
	public virtual void Check (){
		if(gameObject)
		if ( Stat == 1 )  {
			Icone.GetComponent<Renderer>().material.SetTexture( "_MainTex", Texture1 );
			gameObject.GetComponent<Renderer>().material = Mat1;
		if(isVibreur)MyCamera.SendMessage("SetVibration",true);else AudioListener.volume = 1;
		}  else {
			Icone.GetComponent<Renderer>().material.SetTexture( "_MainTex", Texture3 );
			gameObject.GetComponent<Renderer>().material = Mat3; 
			if(isVibreur)MyCamera.SendMessage("SetVibration",false);else AudioListener.volume = 0;
		} 
	}
	public virtual IEnumerator Clicked (){
		if(!Hited){
			Hited = true;
			// Any nonzero state counts as on and is switched off. Turning on also sends Shake to
			// the camera.
			if (Stat != 0){		
				if(isVibreur)MyCamera.SendMessage("SetVibration",false);else AudioListener.volume = 0;
				Stat = 0;
				PlayerPrefs.SetInt(PrefName,Stat);
				Icone.GetComponent<Renderer>().material.SetTexture( "_MainTex", Texture3 );
				gameObject.GetComponent<Renderer>().material = Mat3; 
		
			}
			else if (Stat == 0)  {
				if(isVibreur){MyCamera.SendMessage("SetVibration",true);MyCamera.SendMessage("Shake");}else AudioListener.volume = 1;
				Stat = 1;
				PlayerPrefs.SetInt(PrefName,Stat);
				Icone.GetComponent<Renderer>().material.SetTexture( "_MainTex", Texture1 );
				gameObject.GetComponent<Renderer>().material = Mat1;
				} 
	
			yield return new WaitForSeconds(1);
			Hited = false;
		}
	}
}
