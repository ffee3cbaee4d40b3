/*
 * Moves the camera target through the game's levels and drives the end-of-round UI. Play lifts the
 * target by StartDistance and shows level 0. Each Next lifts the target by Distance, picks an
 * unplayed random level index, places that level one Distance above the last, and hides the old
 * level after three seconds. Finish lifts the target to the results view, saves the score and
 * advances the rate counter; AddBall reverses that move and gives the current level another ball.
 * Play must run before Next, because it sets Bonus and Tm.
 */
using UnityScript.Lang;
using UnityEngine.SceneManagement;
using UnityEngine;

public class CameraTarget : MonoBehaviour
{
	public GameObject Bg;

	public float Distance;

	public float FinishDistance;

	public float StartDistance;

	public GameObject[] Levels;

	public GameObject Scores_Text;

	public GameObject Score;

	public GameObject BonusContainer;

	private GameObject Bonus;

	private TextMesh Tm;

	private int BonusValue;

	private GameObject ActualLevel;

	private GameObject LastLevel;

	private int LevelsPos;

	private int R;

	private int R1;

	private int R2;

	private int Count;

	private float StartPos;

	public int[] Picks;

	private bool Exist;

	public GameObject GUI_ExtraBall;

	public GameObject Pause;

	public GameObject Rate;

	public GameObject MyCamera;

	public GameObject Fx_LightBall;

	public AudioSource MainAudio;

	public AudioSource LightBallAudio;

	public ParticleSystem FireFx;

	public ParticleSystem GlowFx;

	public GameObject FireBall_ui;

	public SceneManager ls;

	private int RateTimes;

	private int Ads;

	private TextMesh ScoreTm;

	public int Combo;

	public CameraTarget()
	{
		R1 = 1;
		R2 = 10;
		Ads = 0;
	}

	public virtual void Awake()
	{
		// Caps rendering at 60 frames per second.
		Application.targetFrameRate = 60;
	}

	public virtual void Start()
	{
		StartPos = gameObject.transform.position.y;
		RateTimes = PlayerPrefs.GetInt("Rate", 0);
		Ads = 0;
		ScoreTm = Score.GetComponent<TextMesh>();
	}

	public virtual System.Collections.IEnumerator Restart()
	{
		Scores_Text.active = false;
		GUI_ExtraBall.active = false;
		Vector3 ContainerPos = BonusContainer.transform.position;
		// Restart and AddBall slide the bonus container 10 units right, undoing the 10-unit move
		// left in Finish.
		ContainerPos.x = ContainerPos.x + 10;
		BonusContainer.transform.position = ContainerPos;
		yield return new UnityEngine.WaitForSeconds(1);
		// Reloads the "game" scene after one second.
		SceneManager.LoadScene("game");
	}

	public virtual System.Collections.IEnumerator Next()
	{
		LightBall(true);
		// The bonus is read before ExtraBalls uses it, since ExtraBalls pays out BonusValue.
		BonusValue = UnityBuiltins.parseInt(Tm.text);
		Vector3 TargetPos = gameObject.transform.position;
		TargetPos.y = TargetPos.y + Distance;
		gameObject.transform.position = TargetPos;
		Bg.SendMessage("ScrollTime", new Vector2(3, -0.1f));
		// R still holds the previous level's index at this point.
		LastLevel = Levels[R];
		// Once every index in range has been played, the picks start over with only the current
		// level taken, so the loop below always finds a free index.
		if (LevelsPos >= R2 - R1)
		{
			System.Array.Clear(Picks, 0, Picks.Length);
			Picks[0] = R;
			LevelsPos = 1;
		}
		// The integer Random.Range excludes R2, so with R1 1 and R2 10 the indices are 1 to 9, and
		// the reset above triggers once LevelsPos reaches 9.
		R = Random.Range(R1, R2);
		// Repeats until CheckPick reports a free index.
		while (CheckPick(R))
		{
			R = Random.Range(R1, R2);
		}
		// LevelsPos counts the entries filled in Picks, and CheckPick wrote R at the old position.
		LevelsPos++;
		ActualLevel = Levels[R];
		Vector3 LevelPos = ActualLevel.transform.position;
		// The new level is centred on x and stacked one Distance above the last level.
		LevelPos.x = 0;
		ActualLevel.transform.position = LevelPos;
		LevelPos = ActualLevel.transform.position;
		LevelPos.y = LastLevel.transform.position.y + Distance;
		ActualLevel.transform.position = LevelPos;
		ActualLevel.gameObject.active = true;
		ActualLevel.SendMessage("FirstMakeBall");
		StartCoroutine(ExtraBalls());
		yield return new UnityEngine.WaitForSeconds(3);
		LastLevel.gameObject.active = false;
		Count++;
		// Count widens the pool: on Next calls 6 to 9, R2 becomes 40 (indices 1 to 39), and on
		// call 16 it becomes 50.
		if (Count > 5 && Count < 10)
		{
			R2 = 40;
			R1 = 1;
		}
		else if (Count > 15 && Count < 17)
		{
			R2 = 50;
		}
	}

	public virtual void Finish()
	{
		FireBall_ui.SendMessage("Show", false);
		Pause.SendMessage("Out", 0);
		Scores_Text.transform.parent = null;
		Vector3 TargetPos = gameObject.transform.position;
		TargetPos.y = TargetPos.y + FinishDistance;
		gameObject.transform.position = TargetPos;
		Bg.SendMessage("ScrollTime", new Vector2(1, 0.1f));
		GUI_ExtraBall.active = true;
		GUI_ExtraBall.SendMessage("GoIn");
		Vector3 ContainerPos = BonusContainer.transform.position;
		ContainerPos.x = ContainerPos.x - 10;
		BonusContainer.transform.position = ContainerPos;
		Score.active = false;
		ShowRate(PlayerPrefs.GetInt("Rate", 0));
		// The score is saved as parsed from the score text.
		PlayerPrefs.SetInt("LastScore", UnityBuiltins.parseInt(ScoreTm.text));
		if (Ads > 0)
		{
			MyCamera.SendMessage("ShowChartBoost");
		}
	}

	public virtual System.Collections.IEnumerator ExtraBalls()
	{
		if (BonusValue > 0)
		{
			PlayerPrefs.SetInt("ExtraBalls", BonusValue);
			yield return new UnityEngine.WaitForSeconds(0.5f);
			Bonus.SendMessage("Count", BonusValue);
		}
		else
		{
			PlayerPrefs.SetInt("ExtraBalls", 0);
		}
	}

	public virtual void Play()
	{
		Vector3 TargetPos = gameObject.transform.position;
		TargetPos.y = TargetPos.y + StartDistance;
		gameObject.transform.position = TargetPos;
		Bg.SendMessage("ScrollTime", new Vector2(1.5f, -0.1f));
		ActualLevel = Levels[LevelsPos];
		ActualLevel.active = true;
		ActualLevel.SendMessage("FirstMakeBall");
		PlayerPrefs.SetInt("ExtraBalls", 0);
		Scores_Text.active = true;
		Bonus = GameObject.Find("Bonus");
		Tm = Bonus.GetComponent<TextMesh>();
		FireBall_ui.SendMessage("Show", true);
	}

	public virtual System.Collections.IEnumerator AddBall()
	{
		Vector3 TargetPos = gameObject.transform.position;
		TargetPos.y = TargetPos.y - FinishDistance;
		gameObject.transform.position = TargetPos;
		// Re-parents the score text to the target, undoing the detach in Finish so the text moves
		// with it again.
		Scores_Text.transform.parent = gameObject.transform;
		GUI_ExtraBall.SendMessage("GoOut");
		yield return new UnityEngine.WaitForSeconds(2);
		Pause.SendMessage("In", 0);
		GUI_ExtraBall.active = false;
		Vector3 ContainerPos = BonusContainer.transform.position;
		ContainerPos.x = ContainerPos.x + 10;
		BonusContainer.transform.position = ContainerPos;
		Score.active = true;
		ActualLevel.SendMessage("AddBall");
		FireBall_ui.SendMessage("Show", true);
	}

	public virtual bool CheckPick(int MyPick)
	{
		// Scans Picks[0..LevelsPos] and returns true if MyPick is already taken. Otherwise it
		// stores MyPick at Picks[LevelsPos] and returns false. From LevelsPos 51 onward the scan
		// is skipped and every pick is accepted. Picks must have more than LevelsPos entries.
		if (LevelsPos < 51)
		{
			for (var Index = 0; Index < LevelsPos + 1; ++Index)
			{
				if (Picks[Index] == MyPick)
				{
					return true;
				}
			}
		}
		Picks[LevelsPos] = MyPick;
		return false;
	}

	public virtual void ShowRate(int MyRateTimes)
	{
		// -1 turns rating prompts off. Otherwise the counter runs from 0 to 15: a stored 14
		// becomes 15, and the next finish shows Rate and resets the counter to 0.
		if (MyRateTimes != -1)
		{
			if (MyRateTimes == 15)
			{
				Rate.active = true;
				PlayerPrefs.SetInt("Rate", 0);
			}
			else
			{
				PlayerPrefs.SetInt("Rate", MyRateTimes + 1);
			}
		}
	}

	public virtual void LightBall(bool stat)
	{
		// True extends the combo. False resets the combo, the light effect, the pitches and the
		// fire sizes.
		if (stat == true)
		{
			Combo++;
			PlayerPrefs.SetInt("Combo", Combo);
			FireBall_ui.SendMessage("Check", Combo);
		}
		else
		{
			Combo = 0;
			Fx_LightBall.active = stat;
			PlayerPrefs.SetInt("Combo", 1);
			Bg.SendMessage("SetFlashTime", Combo);
			FireBall_ui.SendMessage("Check", Combo);
			FireFx.startSize = 1.3f;
			GlowFx.startSize = 1.3f;
			MainAudio.pitch = 1;
			LightBallAudio.pitch = 1;
		}
		// From a combo of 3, the background flashes Combo times per second, and each call raises
		// the audio pitch by 0.025 and the fire size by 0.2. The main pitch is tweened over one
		// second.
		if (Combo > 2)
		{
			Fx_LightBall.active = stat;
			Bg.SendMessage("SetFlashTime", Combo);
			iTween.AudioTo(MyCamera, iTween.Hash("pitch", MainAudio.pitch + 0.025f, "time", 1, "easeType", iTween.EaseType.linear));
			LightBallAudio.pitch = LightBallAudio.pitch + 0.025f;
			FireFx.startSize = FireFx.startSize + 0.2f;
			GlowFx.startSize = GlowFx.startSize + 0.2f;
		}
	}
	public virtual void Main()
	{
	}
}
