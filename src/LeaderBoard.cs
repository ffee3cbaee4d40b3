/*
 * One second after start, asks MyObject to sign in; a click asks it to show the leaderboard.
 */
using UnityEngine;

public class LeaderBoard : MonoBehaviour
{
	public GameObject MyObject;

	public LeaderBoard()
	{
	}

	public virtual System.Collections.IEnumerator Start()
	{
		yield return new UnityEngine.WaitForSeconds(1);
		MyObject.SendMessage("SigneIn");
	}

	public virtual void Clicked()
	{
		MyObject.SendMessage("ShowLeaderBoard");
	}
	public virtual void Main()
	{
	}
}
