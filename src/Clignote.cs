/*
 * Makes the object blink by fading its alpha between a low and a high level every second, and
 * Activated interrupts that with a fade to full opacity before blinking resumes. Value is shared
 * by both coroutines and grows by 0.1 per activation, which raises both alpha levels and shortens
 * the fades: after one activation, alpha goes from 0.3 to 0.8 over 0.8 s.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Clignote : MonoBehaviour
{
    public bool Clignot;
    private float Value;
    private Coroutine Loop;

    public Clignote()
    {
        Clignot = true;
        Value = 0.1f;
    }

    public virtual void Start()
    {
        Loop = StartCoroutine(Clignoter());
    }

    public virtual void Update()
    {
    }

    public virtual IEnumerator Clignoter()
    {
        while (Clignot)
        {
            iTween.FadeTo(gameObject, iTween.Hash("alpha", 0.2f + Value, "time", 1f - Value));
            yield return new WaitForSeconds(1);
            iTween.FadeTo(gameObject, iTween.Hash("alpha", 0.7f + Value, "time", 1f - Value));
            yield return new WaitForSeconds(1);
        }
    }

    public virtual IEnumerator Activated()
    {
        // The running loop is stopped, so only the one started below blinks.
        StopCoroutine(Loop);
        Clignot = false;
        iTween.FadeTo(gameObject, iTween.Hash("alpha", 1f, "time", 0.3f + Value));
        yield return new WaitForSeconds(1);
        Value = Value + 0.1f;
        Clignot = true;
        Loop = StartCoroutine(Clignoter());
    }
}
