/*
 * Keeps a bonus counter on a text mesh. Up adds to the counter and Reset clears it. Count converts
 * it into balls left, one per second over Value steps. Each step raises BallsLeft up to 9, awards
 * the score a growing amount, and raises the sound pitch.
 */
using UnityScript.Lang;
using UnityEngine;

public class Bonus : MonoBehaviour
{
	private TextMesh Tm;

	private TextMesh Tm2;

	public int Value;

	public GameObject Icone;

	public GameObject BallsLeft;

	private float IconePosX;

	public GameObject Score;

	public AudioClip Sound;

	private float IconePos;

	private AudioSource MyAudio;

	public Bonus()
	{
	}

	public virtual void Start()
	{
		Tm = gameObject.GetComponent<TextMesh>();
		Tm2 = BallsLeft.GetComponent<TextMesh>();
		IconePos = Icone.transform.position.x;
		MyAudio = GetComponent<AudioSource>();
	}

	public virtual void Up(int Value)
	{
		this.Value += Value;
		Tm.text = this.Value.ToString();
		Icone.SendMessage("Pop");
	}

	public virtual void Reset()
	{
		Value = 0;
		Tm.text = Value.ToString();
		Icone.SendMessage("Pop");
	}

	public virtual System.Collections.IEnumerator Count(int Value)
	{
		MyAudio.pitch = 1;
		int Step = 0;
		// Steps still wait a second each after the counter reaches zero; they just skip the
		// payout.
		while (Step < Value)
		{
			yield return new UnityEngine.WaitForSeconds(1);
			if (this.Value > 0)
			{
				this.Value--;
				Tm.text = this.Value.ToString();
				Vector3 IconeMoved = Icone.transform.position;
				// The icon sits at x = -3 while counting and returns to its Start position one
				// second after the loop ends.
				IconeMoved.x = -3;
				Icone.transform.position = IconeMoved;
				Icone.SendMessage("In", 0);
				BallsLeft.SendMessage("Pop");
				// BallsLeft is capped at 9.
				if (UnityBuiltins.parseInt(Tm2.text) < 9)
				{
					Tm2.text = (UnityBuiltins.parseInt(Tm2.text) + 1).ToString();
				}
				// The score award grows with each step: 2, then 3, then 4, and so on.
				Score.SendMessage("up", Step + 2);
				MyAudio.PlayOneShot(Sound, 0.7f);
				MyAudio.pitch = MyAudio.pitch + 0.1f;
			}
			Step++;
		}
		yield return new UnityEngine.WaitForSeconds(1);
		Vector3 IconeBack = Icone.transform.position;
		IconeBack.x = IconePos;
		Icone.transform.position = IconeBack;
	}
	public virtual void Main()
	{
	}
}
