/*
 * Shows the saved Coins value once, when the object starts.
 */
#pragma warning disable 1591

using UnityEngine;

[System.Serializable]
public class Store_TotalCoins : MonoBehaviour {
	public TextMesh Store_Coins;
	public virtual void Start (  ){
		Store_Coins.text = PlayerPrefs.GetInt("Coins",0).ToString();
	}
}
