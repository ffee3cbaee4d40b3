/*
 * A wall piece that reacts once to Touched. It swaps to the spike material, sends Desactivation to
 * Flech, and adds BonusValue to the object named Bonus. If Spikey, it shows Spikes after 0.2
 * seconds and sends them Message. Restart undoes these changes after the same delay.
 */
using UnityScript.Lang;
using UnityEngine;

public class Bound : MonoBehaviour
{
	public AudioClip Sound;

	public Material SpikeMat;

	public Material OriginalMat;

	public GameObject Spikes;

	public bool Spikey;

	public string Message;

	public string Message2;

	public float Value;

	public bool Circular;

	public bool PermanentSpike;

	private Vector3 SpikesOriginalPos;

	private Vector3 SpikesOriginalScale;

	private GameObject Bonus;

	public bool Hited;

	private AudioSource MyAudio;

	public int BonusValue;

	public GameObject Flech;

	public Bound()
	{
		Spikey = true;
		Message = "In";
		Message2 = "Out";
		BonusValue = 1;
	}

	public virtual void Start()
	{
		Bonus = GameObject.Find("Bonus");
		SpikesOriginalScale = Spikes.transform.localScale;
		MyAudio = GetComponent<AudioSource>();
	}

	public virtual void OnEnable()
	{
		// The spike position is captured on every enable, while the spike scale is captured only
		// once in Start.
		SpikesOriginalPos = Spikes.transform.position;
	}

	public virtual System.Collections.IEnumerator Touched()
	{
		if (Hited == false)
		{
			Hited = true;
			MyAudio.PlayOneShot(Sound, 0.7f);
			gameObject.GetComponent<Renderer>().material = SpikeMat;
			Flech.SendMessage("Desactivation");
			Bonus.SendMessage("Up", BonusValue);
			if (Spikey == true)
			{
				yield return new UnityEngine.WaitForSeconds(0.2f);
				Spikes.active = true;
				// Circular spikes receive a zero vector with the message, and the others receive
				// Value.
				if (Circular)
				{
					Spikes.SendMessage(Message, new Vector3(0, 0, 0));
				}
				else
				{
					Spikes.SendMessage(Message, Value);
				}
			}
		}
		yield break;
	}

	public virtual System.Collections.IEnumerator Restart()
	{
		Hited = false;
		yield return new UnityEngine.WaitForSeconds(0.2f);
		gameObject.GetComponent<Renderer>().material = OriginalMat;
		Spikes.transform.localScale = SpikesOriginalScale;
		Spikes.transform.position = SpikesOriginalPos;
		Flech.SendMessage("Activation");
		// With PermanentSpike set, the spikes stay visible after a restart.
		if (PermanentSpike == false)
		{
			Spikes.active = false;
		}
	}
	public virtual void Main()
	{
	}
}
