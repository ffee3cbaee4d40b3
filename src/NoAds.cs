/*
 * Colors the button orange while Ads is positive and grey otherwise, rechecking on start and every
 * time the object is enabled; a click sends the method named by Message to MyStore only while Ads
 * is positive.
 */
using System;
using UnityEngine;

[Serializable]
public class NoAds : MonoBehaviour
{
    public GameObject MyStore;
    public string Message;
    public Material Orange;
    public Material Grey;
    private int Ads = 0;

    public NoAds()
    {
        Ads = 0;
    }

    public virtual void Start()
    {
        check();
    }

    public virtual void Clicked()
    {
        if (Ads > 0)
        {
            MyStore.SendMessage(Message);
        }
    }

    public virtual void check()
    {
        Ads = 0;
        if (Ads > 0)
        {
            gameObject.GetComponent<Renderer>().material = Orange;
        }
        else
        {
            gameObject.GetComponent<Renderer>().material = Grey;
        }
    }

    public virtual void OnEnable()
    {
        check();
    }
}
