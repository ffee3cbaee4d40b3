/*
 * Shows combo progress: below 3 the fill is Combo / 3, so 2 gives about 0.67, and from 3 up the
 * bar is full, the background is hidden and the text reads "x" plus the combo. Small tracks the
 * pulse, so the widget scales up once when the combo reaches exactly 3 and back down when it
 * returns to 0.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class FireBall_ui : MonoBehaviour
{
    public AudioClip Sound;
    public Image er;
    public Image FireBallBg_ui;
    public Text Text;
    private float FillValue;
    private bool Scale = true;
    private AudioSource MyAudio;
    private bool Small = true;

    public virtual void Start()
    {
        MyAudio = GetComponent<AudioSource>();
    }

    public virtual void Check(int Combo)
    {
        if (Combo < 3)
        {
            FireBallBg_ui.enabled = true;
            er.fillAmount = Combo / 3f;
            Text.text = "";
        }
        else
        {
            // The sound plays on every check at 3 or more, not just when the combo first reaches
            // it.
            MyAudio.PlayOneShot(Sound, 0.7f);
            FireBallBg_ui.enabled = false;
            er.fillAmount = 1;
            Text.text = "x" + Combo.ToString();
        }
        if (Combo == 0 && Small == false)
        {
            Small = true;
            gameObject.SendMessage("ScaleDown", new Vector3(0.8f, 0.8f, 0));
        }
        else if (Combo == 3 && Small)
        {
            gameObject.SendMessage("ScaleUp", new Vector3(1.2f, 1.2f, 0));
            Small = false;
        }
    }

    public virtual void Show(bool Stat)
    {
        FireBallBg_ui.enabled = Stat;
        er.enabled = Stat;
    }
}
