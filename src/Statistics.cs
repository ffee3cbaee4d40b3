/*
 * Clicked fills six text fields from saved PlayerPrefs values: last score, best score, coins,
 * total coins, visits and plays. Any key never saved shows 0.
 */
#pragma warning disable 1591

using UnityEngine;

[System.Serializable]
public class Statistics : MonoBehaviour {
	public TextMesh LastScore;
	public TextMesh BestScore;
	public TextMesh Coins;
	public TextMesh TotalCoins;
	public TextMesh Visits;
	public TextMesh Plays;
    public virtual void Clicked() {
		LastScore.text=PlayerPrefs.GetInt("LastScore",0).ToString();
		BestScore.text=PlayerPrefs.GetInt("HightScore",0).ToString();
		Coins.text=PlayerPrefs.GetInt("Coins",0).ToString();
		TotalCoins.text=PlayerPrefs.GetInt("TotalCoins",0).ToString();
		Visits.text=PlayerPrefs.GetInt("Visits",0).ToString();
		Plays.text=PlayerPrefs.GetInt("Plays",0).ToString();
	}
}
