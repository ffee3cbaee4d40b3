/*
 * Scrolls and flashes a background material. ScrollTime enables scrolling for a given time and
 * speed, and during that time Update drives the texture's vertical offset. SetFlashTime starts
 * toggling the material between LightColor and NormalColor, and the fireball image is hidden on
 * light phases.
 */
using UnityEngine.UI;
using UnityEngine;

public class BgScroll : MonoBehaviour
{
	public float ScrollingTime;

	public float ScrollSpeed;

	public float Offset;

	private float OffsetX;

	public bool Playing;

	public Color LightColor;

	public Color NormalColor;

	public Material MyMat;

	public float FlashTime;

	private bool FirstScroll;

	public Image FireBallBg_ui;

	public BgScroll()
	{
		ScrollingTime = 1f;
		ScrollSpeed = 0.01f;
		FirstScroll = true;
	}

	/// <summary>
	/// Runs lazily from the first Scroll or SetFlashTime call and captures the material's starting
	/// color and horizontal offset.
	/// </summary>
	public virtual void SetUp()
	{
		MyMat = gameObject.GetComponent<Renderer>().material;
		NormalColor = MyMat.color;
		OffsetX = MyMat.mainTextureOffset.x;
	}

	public virtual void Update()
	{
		if (Playing == true)
		{
			Scroll();
		}
	}

	public virtual void Scroll()
	{
		if (FirstScroll == true)
		{
			FirstScroll = false;
			SetUp();
		}
		// The offset comes from absolute time rather than an accumulated value, so the texture
		// position depends on the clock and the current speed.
		Offset = Time.time * ScrollSpeed;
		MyMat.SetTextureOffset("_MainTex", new Vector2(OffsetX, Offset));
	}

	public virtual System.Collections.IEnumerator ScrollTime(Vector2 V)
	{
		// V.x is the duration in seconds and V.y is the scroll speed, which is negative for one
		// direction.
		ScrollingTime = V.x;
		ScrollSpeed = V.y;
		Playing = true;
		yield return new UnityEngine.WaitForSeconds(ScrollingTime);
		Playing = false;
	}

	public virtual void SetFlashTime(float MyFlashTime)
	{
		if (FirstScroll == true)
		{
			FirstScroll = false;
			SetUp();
		}
		// Values above 2 flash that many times per second, so 4 toggles every 0.25 seconds. Lower
		// values stop flashing and restore the normal color.
		if (MyFlashTime > 2)
		{
			CancelInvoke("Flash");
			FlashTime = 1 / MyFlashTime;
			InvokeRepeating("Flash", 0.5f, FlashTime);
		}
		else
		{
			CancelInvoke("Flash");
			MyMat.color = NormalColor;
			FireBallBg_ui.enabled = true;
		}
	}

	public virtual void Flash()
	{
		if (MyMat.color == LightColor)
		{
			MyMat.color = NormalColor;
			FireBallBg_ui.enabled = true;
		}
		else
		{
			MyMat.color = LightColor;
			FireBallBg_ui.enabled = false;
		}
	}
	public virtual void Main()
	{
	}
}
