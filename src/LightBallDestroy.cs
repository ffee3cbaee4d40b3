/*
 * On destruction, unparents Fx_Destroy so it is not destroyed with this object, then shows it.
 */
using System;
using UnityEngine;

[Serializable]
public class LightBallDestroy : MonoBehaviour
{
    public GameObject Fx_Destroy;

    public LightBallDestroy()
    {
    }

    public virtual void OnDestroy()
    {
        Fx_Destroy.transform.parent = null;
        Fx_Destroy.active = true;
    }
}
