/*
 * Keeps the running score on this object's TextMesh and saves a best score in PlayerPrefs under
 * HightScore. Start loads the best score and finds the TextMesh. up adds points and, for gains
 * above 1, spawns a floating +N effect. Restart sets the score back to zero.
 */
#pragma warning disable 1591

using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class Score : MonoBehaviour {
	public int score = 0;
	public int HightScore;
	public TextMesh tm;
	public GameObject Fx_Score;
	private TextMesh Fx_Score_tm;
	private GameObject NewFx;
	private float Dis=1.2f;
	public virtual void Start (){
		tm = gameObject.GetComponent<TextMesh>();
		HightScore = PlayerPrefs.GetInt("HightScore",0);
	}
	public virtual void Restart(){
		score = 0;
		tm.text = score.ToString();
	}
	public virtual void up( int value ){
		if (value > 1)ScoreFX(value);
		score += value;
		tm.text = score.ToString();
		// Compares with the best score loaded in Start. That field isn't updated here, so each
		// later gain above it saves again.
		if(score>HightScore)HightScoreSubmite(score);
	}
	public virtual void HightScoreSubmite(int HS){
		PlayerPrefs.SetInt("HightScore",HS);
	}
	public virtual void ScoreFX(int value) {
		// Uses the score before this gain. At 50 with a gain of 3, the effect sits 1.6 to the
		// left.
		if (score>9 && score <99)Dis=1.6f;
		else if (score>99 && score <999)Dis=2;
		NewFx = (GameObject)Object.Instantiate(Fx_Score,new Vector3(gameObject.transform.position.x-Dis,gameObject.transform.position.y,gameObject.transform.position.z),Fx_Score.transform.rotation);
		Fx_Score_tm = NewFx.GetComponent<TextMesh>();
		Fx_Score_tm.text = RuntimeServices.op_Addition("+",value.ToString());
	}
}
