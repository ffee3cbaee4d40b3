/*
 * Destroys its own game object one second after it starts.
 */
using UnityEngine;

public class AutoDestroy : MonoBehaviour
{
	public AutoDestroy()
	{
	}

	public virtual System.Collections.IEnumerator Start()
	{
		yield return new UnityEngine.WaitForSeconds(1);
		UnityEngine.Object.Destroy(this.gameObject);
	}
	public virtual void Main()
	{
	}
}
