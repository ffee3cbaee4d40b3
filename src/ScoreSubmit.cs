/*
 * On click, sends the parsed score to MyObject, then one second later asks it to show the
 * leaderboard.
 */
using UnityScript.Lang;
using UnityEngine;

public class ScoreSubmit : MonoBehaviour
{
	public GameObject MyObject;

	public TextMesh MyScore;

	public ScoreSubmit()
	{
	}

	public virtual System.Collections.IEnumerator Clicked()
	{
		MyObject.SendMessage("SubmitScore", UnityBuiltins.parseInt(MyScore.text));
		yield return new UnityEngine.WaitForSeconds(1);
		MyObject.SendMessage("ShowLeaderBoard");
	}
	public virtual void Main()
	{
	}
}
