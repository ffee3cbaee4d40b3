/*
 * Pushes objects tagged "Spike" when they enter this trigger and pulls them back after BackTime
 * seconds, sending them the "In"/"Out" pair or, when Circular, "ScaleUp" then "ScaleDown".
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Mover : MonoBehaviour
{
    public bool Circular;
    public Vector3 ScalyUp;
    public Vector3 ScalyDown;
    public float BackTime;

    public Mover()
    {
        // ScaleBy multiplies the scale, so ScalyDown undoes ScalyUp.
        ScalyUp = new Vector3(1.25f, 1.25f, 1.25f);
        ScalyDown = new Vector3(0.8f, 0.8f, 0.8f);
        BackTime = 0.5f;
    }

    public virtual IEnumerator OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.tag == "Spike")
        {
            if (!Circular)
            {
                // In(0.4) moves the spike 0.4 along its Axe and Out(-0.4) moves it the same amount
                // back; a zero here would fall back to the spike's Distance instead.
                coll.gameObject.SendMessage("In", 0.4f);
                yield return new WaitForSeconds(BackTime);
                coll.gameObject.SendMessage("Out", -0.4f);
            }
            else
            {
                coll.gameObject.SendMessage("ScaleUp", ScalyUp);
                yield return new WaitForSeconds(BackTime);
                coll.gameObject.SendMessage("ScaleDown", ScalyDown);
            }
        }
    }
}
