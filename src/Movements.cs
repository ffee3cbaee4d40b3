/*
 * Moves, rotates, scales or shakes the object with iTween, all sharing EaseType, LoopType and
 * Duration, with Axe naming the axis for moves and rotations. Other scripts drive it by messages
 * such as "In", "Out" and "ScaleUp", and a zero argument falls back to Distance. With Ai set,
 * Start waits Late seconds and launches one action by itself. Pop, In, Out, RotateBy and both
 * scale methods also start a self-destruct timer when DestroyMe is positive.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Movements : MonoBehaviour
{
    public iTween.EaseType EaseType;
    public iTween.LoopType LoopType;
    public float Duration;
    public Vector3 Shake;
    public string Axe;
    public float Distance;
    public bool Ai;
    public bool Circular;
    public bool isRotation;
    public bool isScale;
    public bool isTransition;
    public float DestroyMe;
    public float Late;

    public Movements()
    {
        Axe = "x";
    }

    public virtual IEnumerator Start()
    {
        if (Ai)
        {
            yield return new WaitForSeconds(Late);
            if (isRotation)
            {
                RotateBy(Distance);
            }
            else
            {
                if (isScale)
                {
                    // Shake doubles here as the scale factors, and ScaleBy multiplies the current
                    // scale by them.
                    ScaleUp(new Vector3(Shake.x, Shake.y, Shake.z));
                }
                else
                {
                    StartCoroutine(In(Distance));
                }
            }
        }
    }

    public virtual void Pop()
    {
        iTween.ShakePosition(gameObject, Shake, Duration);
        StartCoroutine(DestroyMef());
    }

    public virtual void SetAxis(string MyAxis)
    {
        Axe = MyAxis;
    }

    public virtual IEnumerator In(float Value)
    {
        // Example: with Distance 3, In(0) moves or turns by 3 along Axe and Out(0) by -3.
        if (Value == 0)
        {
            Value = Distance;
        }
        if (!Circular)
        {
            iTween.MoveBy(gameObject, iTween.Hash(Axe, Value, "easeType", EaseType, "time", Duration, "loopType",
                LoopType));
        }
        else
        {
            iTween.RotateBy(gameObject, iTween.Hash(Axe, Value, "easeType", EaseType, "time", Duration, "loopType",
                LoopType));
        }
        StartCoroutine(DestroyMef());
        if (isTransition)
        {
            // A transition runs back out by -Distance 2.5 s after starting, whatever value In
            // received.
            yield return new WaitForSeconds(2.5f);
            Out(0f);
        }
    }

    public virtual void Out(float Value)
    {
        if (Value == 0)
        {
            Value = -Distance;
        }
        // Circular objects turn back around Axe, undoing In's rotation.
        if (Circular)
        {
            RotateBy(Value);
            return;
        }
        iTween.MoveBy(gameObject, iTween.Hash(Axe, Value, "easeType", EaseType, "time", Duration, "loopType", LoopType));
        StartCoroutine(DestroyMef());
    }

    public virtual void ScaleUp(Vector3 Value)
    {
        // Only x is tested: a zero x replaces all three factors with Distance, so (0, 2, 2)
        // becomes (Distance, Distance, Distance).
        if (Value.x == 0)
        {
            Value.x = Distance;
            Value.y = Distance;
            Value.z = Distance;
        }
        iTween.ScaleBy(gameObject,
            iTween.Hash("y", Value.y, "x", Value.x, "z", Value.z, "easeType", EaseType, "time", Duration, "loopType",
                LoopType));
        StartCoroutine(DestroyMef());
    }

    public virtual void ScaleDown(Vector3 Value)
    {
        if (Value.x == 0)
        {
            Value.x = Distance;
            Value.y = Distance;
            Value.z = Distance;
        }
        iTween.ScaleBy(gameObject,
            iTween.Hash("y", Value.y, "x", Value.x, "z", Value.z, "easeType", EaseType, "time", Duration, "loopType",
                LoopType));
        StartCoroutine(DestroyMef());
    }

    public virtual void RotateBy(float Value)
    {
        if (Value == 0)
        {
            Value = Distance;
        }
        iTween.RotateBy(gameObject,
            iTween.Hash(Axe, Value, "easeType", EaseType, "time", Duration, "loopType", LoopType));
        StartCoroutine(DestroyMef());
    }

    public virtual IEnumerator DestroyMef()
    {
        // Each action starts its own timer, so repeated actions leave several pending and the
        // first one started destroys the object.
        if (DestroyMe > 0)
        {
            yield return new WaitForSeconds(DestroyMe);
            Destroy(gameObject);
        }
    }
}
