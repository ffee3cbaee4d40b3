#pragma warning disable 1591

using UnityEngine;
using System;

[System.Serializable]
public class Statistics : MonoBehaviour {
	public TextMesh LastScore;
	public TextMesh BestScore;
	public TextMesh Coins;
	public TextMesh TotalCoins;
	public TextMesh Visits;
	public TextMesh Plays;
    public virtual void Clicked() {
		// Reads each value fresh from PlayerPrefs on every click; absent keys show 0.
		LastScore.text=Convert.ToInt32(PlayerPrefs.GetInt("LastScore",0)).ToString();
		BestScore.text=Convert.ToInt32(PlayerPrefs.GetInt("HightScore",0)).ToString();
		Coins.text=Convert.ToInt32(PlayerPrefs.GetInt("Coins",0)).ToString();
		TotalCoins.text=Convert.ToInt32(PlayerPrefs.GetInt("TotalCoins",0)).ToString();
		Visits.text=Convert.ToInt32(PlayerPrefs.GetInt("Visits",0)).ToString();
		Plays.text=Convert.ToInt32(PlayerPrefs.GetInt("Plays",0)).ToString();
	}
}
