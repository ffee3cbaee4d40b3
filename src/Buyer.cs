/*
 * Half a second after a click, sends the configured Message name to MyStore.
 */
using UnityEngine;

public class Buyer : MonoBehaviour
{
	public GameObject MyStore;

	public string Message;

	public Buyer()
	{
	}

	public virtual System.Collections.IEnumerator Clicked()
	{
		yield return new UnityEngine.WaitForSeconds(0.5f);
		MyStore.SendMessage(Message);
	}
	public virtual void Main()
	{
	}
}
