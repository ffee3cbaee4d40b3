/*
 * On the first ball collision, plays a sound and sends Pop, then half a second later sends Touched
 * to its own components.
 */
using UnityEngine;

public class Box : MonoBehaviour
{
	public AudioClip Sound;

	private bool Hited;

	private AudioSource MyAudio;

	public bool Bound;

	public Box()
	{
	}

	public virtual void Start()
	{
		MyAudio = GetComponent<AudioSource>();
	}

	public virtual System.Collections.IEnumerator OnCollisionEnter(Collision coll)
	{
		if (coll.gameObject.tag == "Ball" && Hited == false)
		{
			Hited = true;
			MyAudio.PlayOneShot(Sound, 0.7f);
			gameObject.SendMessage("Pop");
			yield return new UnityEngine.WaitForSeconds(0.5f);
			gameObject.SendMessage("Touched", SendMessageOptions.DontRequireReceiver);
			yield return new UnityEngine.WaitForSeconds(0.5f);
			// A Bound box stays locked until Restart; any other box re-arms after another half
			// second.
			if (!this.Bound)
			{
				Hited = false;
			}
		}
	}

	public virtual void Restart()
	{
		Hited = false;
	}
	public virtual void Main()
	{
	}
}
