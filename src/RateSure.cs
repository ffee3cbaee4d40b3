/*
 * On click, opens Link, records -1 under "Rate", and one second later sends "Out" to the Rate
 * object so the panel leaves.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class RateSure : MonoBehaviour
{
    public GameObject Rate;
    public string Link;

    public RateSure()
    {
        Link = "market://details?id=com.CompanyName.GameName";
    }

    public virtual IEnumerator Clicked()
    {
        Application.OpenURL(Link);
        PlayerPrefs.SetInt("Rate", -1);
        yield return new WaitForSeconds(1);
        Rate.SendMessage("Out", 0);
    }
}
