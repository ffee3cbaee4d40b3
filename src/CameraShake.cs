using UnityEngine;

public class CameraShake : MonoBehaviour
{
	public Vector3 Amount;

	public float Duration;

	private bool Vibration;

	public CameraShake()
	{
		Amount = new Vector3(0.3f, 0.3f, 0);
		Duration = 0.5f;
	}

	/// <summary>
	/// Kept from the vibration toggle; Shake vibrates the phone only while it is on.
	/// </summary>
	public virtual void SetVibration(bool Stat)
	{
		Vibration = Stat;
	}

	public virtual void Shake()
	{
		iTween.ShakePosition(gameObject, Amount, Duration);
		if (Vibration)
		{
			Handheld.Vibrate();
		}
	}
}
