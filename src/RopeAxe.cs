/*
 * Start sends the rope "In" by Value and scales IntroBall with a zero vector, which makes
 * Movements use its Distance on all axes, then destroys IntroBall after 0.5 s; Detach unparents
 * this object and moves the rope back by -Value.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class RopeAxe : MonoBehaviour
{
    public GameObject Rope;
    public GameObject IntroBall;
    public float Value = 2;

    public virtual void Start()
    {
        StartCoroutine(Attach());
    }

    public virtual void Detach()
    {
        transform.parent = null;
        Rope.SendMessage("In", -Value);
    }

    public virtual IEnumerator Attach()
    {
        Rope.SendMessage("In", Value);
        IntroBall.SendMessage("ScaleUp", new Vector3(0, 0, 0));
        yield return new WaitForSeconds(0.5f);
        Destroy(IntroBall);
    }
}
