/*
 * Sells an extra ball for the coins shown on a text mesh: a purchase spends the price, saves the
 * new balance, and after one second asks CameraTarget to add a ball.
 */
using UnityScript.Lang;
using UnityEngine;

public class AddBall : MonoBehaviour
{
	private AudioSource MyAudio;

	public AudioClip Sound;

	public TextMesh PriceTxt;

	public int Price;

	public TextMesh Coins;

	public GameObject CameraTarget;

	public GameObject GetCoins;

	public Material DisabledMat;

	private bool Hited;

	private int Count;

	public AddBall()
	{
	}

	public virtual void Start()
	{
		MyAudio = GetComponent<AudioSource>();
	}

	public virtual System.Collections.IEnumerator Clicked()
	{
		// Coins + 1 > Price means the balance must be at least the price: with Price 10, a balance
		// of 10 buys and a balance of 9 does not.
		if (UnityBuiltins.parseInt(Coins.text) + 1 > Price && Hited == false)
		{
			Count++;
			// Hited blocks further clicks during the one-second wait.
			Hited = true;
			Coins.text = (UnityBuiltins.parseInt(Coins.text) - Price).ToString();
			PlayerPrefs.SetInt("Coins", UnityBuiltins.parseInt(Coins.text));
			MyAudio.PlayOneShot(Sound, 0.7f);
			yield return new UnityEngine.WaitForSeconds(1);
			CameraTarget.SendMessage("AddBall");
			// The price doubles with each purchase, for example 10, 20, 40.
			Price += Price;
			PriceTxt.text = Price.ToString();
			Hited = false;
			// After the third purchase Hited stays true, so every later click is ignored.
			if (Count > 2)
			{
				Hited = true;
				gameObject.GetComponent<Renderer>().material = DisabledMat;
			}
		}
		else if (Count < 3 && Hited == false)
		{
			// With too few coins, the click is passed on to GetCoins.
			GetCoins.SendMessage("Clicked");
		}
		yield break;
	}
	public virtual void Main()
	{
	}
}
