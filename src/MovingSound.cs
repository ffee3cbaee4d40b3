/*
 * Plays "In" when a ball entering the trigger has moved to a larger x 0.1 s later, and "Out"
 * otherwise. Hited ignores further balls for 0.6 s from entry, and each play lowers the source
 * volume by 0.025 for good, so from 1.0 it reaches 0 after 40 plays.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class MovingSound : MonoBehaviour
{
    public AudioClip In;
    public AudioClip Out;
    private bool Hited;
    private AudioSource MyAudio;
    private float HitPosition;

    public MovingSound()
    {
    }

    public virtual void Start()
    {
        MyAudio = GetComponent<AudioSource>();
    }

    public virtual IEnumerator OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.tag == "Ball" && !Hited)
        {
            Hited = true;
            HitPosition = coll.gameObject.transform.position.x;
            yield return new WaitForSeconds(0.1f);
            if (coll.gameObject.transform.position.x > HitPosition)
            {
                MyAudio.PlayOneShot(In, 0.7f);
            }
            else
            {
                MyAudio.PlayOneShot(Out, 0.7f);
            }
            MyAudio.volume = MyAudio.volume - 0.025f;
            yield return new WaitForSeconds(0.5f);
            Hited = false;
        }
    }
}
