/*
 * Turns touches or editor mouse clicks into messages: a ray from the camera through the pointer
 * sends "Clicked" to the button object it hits, and once ball control is enabled the same input
 * also sends "Drop" to this object. Hited blocks further button clicks for one second through
 * ReHited. Only Android, iPhone and the Windows editor are handled, so other platforms get no
 * input.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Controls : MonoBehaviour
{
    public LayerMask Buttons;
    private bool CanControl;
    public RuntimePlatform platform;
    public bool isBall;
    private bool Hited;
    private bool isBallOk;

    public Controls()
    {
        CanControl = true;
        platform = Application.platform;
        isBall = true;
    }

    public virtual void Awake()
    {
        platform = Application.platform;
    }

    /// <summary>
    /// Ball dropping is enabled only one second after start, and only when isBall is set, so early
    /// input can only press buttons.
    /// </summary>
    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(1);
        if (isBall)
        {
            isBallOk = true;
        }
    }

    public virtual void FixedUpdate()
    {
        Ray ray;
        RaycastHit hit;
        if (platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer)
        {
            if (CanControl)
            {
                if (Input.touchCount > 0)
                {
                    ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
                    // Touch hits are filtered by the "Btn" tag rather than by the Buttons layer
                    // mask used for the mouse.
                    if (Physics.Raycast(ray, out hit) && (hit.collider.tag == "Btn") && !Hited)
                    {
                        Hited = true;
                        hit.transform.gameObject.SendMessage("Clicked", 0, SendMessageOptions.DontRequireReceiver);
                        StartCoroutine(ReHited());
                    }
                    // Drop is sent on every physics step while a finger is down, not only when the
                    // touch begins.
                    if (isBallOk)
                    {
                        gameObject.SendMessage("Drop");
                    }
                }
                // On Android the back button arrives as Escape, so it quits the app.
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    Application.Quit();
                }
                return;
            }
        }
        if (platform == RuntimePlatform.WindowsEditor)
        {
            if (CanControl)
            {
                ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(ray, out hit, float.PositiveInfinity, (int)Buttons) &&
                    Input.GetMouseButtonDown(0) && !Hited)
                {
                    Hited = true;
                    hit.transform.gameObject.SendMessage("Clicked", 0, SendMessageOptions.DontRequireReceiver);
                    StartCoroutine(ReHited());
                }
                if (Input.GetMouseButtonDown(0) && isBallOk)
                {
                    gameObject.SendMessage("Drop");
                }
            }
        }
    }

    public virtual IEnumerator ReHited()
    {
        yield return new WaitForSeconds(1);
        Hited = false;
    }
}
