/*
 * Shows or hides Fx_LightBall according to the flag passed with the message.
 */
using System;
using UnityEngine;

[Serializable]
public class LightBallToggle : MonoBehaviour
{
    public GameObject Fx_LightBall;

    public LightBallToggle()
    {
    }

    public virtual void LightBall(bool stat)
    {
        Fx_LightBall.active = stat;
    }
}
