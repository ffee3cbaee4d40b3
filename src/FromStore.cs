/*
 * Forwards each click to Obj as "SetFromStore", carrying the Stat flag.
 */
using System;
using UnityEngine;

[Serializable]
public class FromStore : MonoBehaviour
{
    public GameObject Obj;
    public bool Stat = true;

    public virtual void Clicked()
    {
        Obj.SendMessage("SetFromStore", Stat);
    }
}
