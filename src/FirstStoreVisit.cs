/*
 * On the first click ever, tracked by the saved "FirstVisit" key, unlocks and selects the original
 * ball and background; storing 1 makes every later click, in this or any later session, do
 * nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class FirstStoreVisit : MonoBehaviour
{
    public GameObject OrignalBall;
    public GameObject OrignalBg;
    private int FirstVisit;

    public virtual void Start()
    {
        FirstVisit = PlayerPrefs.GetInt("FirstVisit", 0);
    }

    public virtual void Clicked()
    {
        if (FirstVisit == 0)
        {
            OrignalBall.SendMessage("Unlock");
            OrignalBg.SendMessage("Unlock");
            OrignalBall.SendMessage("Select");
            OrignalBg.SendMessage("Select");
            FirstVisit = 1;
            PlayerPrefs.SetInt("FirstVisit", 1);
        }
    }
}
