/*
 * Saves "Rate" as -1 when clicked, then one second later sends "Out" to slide the rate panel away.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class RateNo : MonoBehaviour
{
    public GameObject Rate;

    public RateNo()
    {
    }

    public virtual IEnumerator Clicked()
    {
        PlayerPrefs.SetInt("Rate", -1);
        yield return new WaitForSeconds(1);
        Rate.SendMessage("Out", 0);
    }
}
