/*
 * On click, sends "Restart" to CameraTarget, enables fx and plays its "In", then destroys this
 * button so it fires only once.
 */
using System;
using UnityEngine;

[Serializable]
public class Restart : MonoBehaviour
{
    public GameObject fx;
    public GameObject CameraTarget;

    public Restart()
    {
    }

    public virtual void Clicked()
    {
        CameraTarget.SendMessage("Restart");
        fx.active = true;
        fx.SendMessage("In", 0);
        Destroy(gameObject);
    }
}
