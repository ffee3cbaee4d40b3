/*
 * Records -1 under "Rate" on click and, after a one-second wait, sends "Out" with 0 to the Rate
 * object.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class RateNotNow : MonoBehaviour
{
    public GameObject Rate;

    public RateNotNow()
    {
    }

    public virtual IEnumerator Clicked()
    {
        PlayerPrefs.SetInt("Rate", -1);
        yield return new WaitForSeconds(1);
        Rate.SendMessage("Out", 0);
    }
}
