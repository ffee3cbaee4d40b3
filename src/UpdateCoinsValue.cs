/*
 * Shows the saved Coins value on enable, and again whenever a Refresh message arrives.
 */
#pragma warning disable 1591

using UnityEngine;

[System.Serializable]
public class UpdateCoinsValue : MonoBehaviour {
	public TextMesh txt;
	public virtual void Refresh (){
		txt.text = PlayerPrefs.GetInt("Coins",0).ToString();
	}
	public virtual void OnEnable (){
		Refresh();
	}
}
