/*
 * On enable, copies the current score text and shows the best score saved under HightScore.
 */
#pragma warning disable 1591

using UnityEngine;

[System.Serializable]
public class StatScore : MonoBehaviour {
	public TextMesh Score;
	public TextMesh MyScore;
	public TextMesh HightScore;
	public virtual void OnEnable (){
		MyScore.text=Score.text;
		HightScore.text=PlayerPrefs.GetInt("HightScore",0).ToString();
	}
}
