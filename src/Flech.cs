/*
 * Switches both Obj1 and Obj2 to the active or the inactive material; each call replaces the
 * material on each object's Renderer and keeps no state of its own.
 */
using System;
using UnityEngine;

[Serializable]
public class Flech : MonoBehaviour
{
    public GameObject Obj1;
    public GameObject Obj2;
    public Material aMaterial;
    public Material dMaterial;

    public Flech()
    {
    }

    public virtual void Desactivation()
    {
        Obj1.GetComponent<Renderer>().material = dMaterial;
        Obj2.GetComponent<Renderer>().material = dMaterial;
    }

    public virtual void Activation()
    {
        Obj1.GetComponent<Renderer>().material = aMaterial;
        Obj2.GetComponent<Renderer>().material = aMaterial;
    }
}
