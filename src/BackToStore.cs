/*
 * On click, shows Back and hides cl when Stat is true, and the reverse when it is false.
 */
using UnityEngine;

public class BackToStore : MonoBehaviour
{
	public bool Stat;

	public GameObject Back;

	public GameObject cl;

	public BackToStore()
	{
	}

	public virtual void Clicked()
	{
		Back.active = Stat;
		cl.active = !Stat;
	}
	public virtual void Main()
	{
	}
}
