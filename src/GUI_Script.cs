/*
 * Shows or hides a GUI group: GoOut deactivates every Vanishing object, then sends Out to each
 * Moving object; GoIn sends In first, then reactivates them.
 */
using UnityEngine;

[System.Serializable] public class GUI_Script : MonoBehaviour {
    public virtual void GoOut() {
        for (int i=0; i<Vanishing.Length; i++) Vanishing[i].active = false;
        // SendMessage calls any method named Out on this object's components, passing 0.
        for (int i=0; i<Moving.Length; i++) Moving[i].SendMessage("Out",0);
    }

    public virtual void GoIn() {
        for (int i=0; i<Moving.Length; i++) Moving[i].SendMessage("In",0);
        for (int i=0; i<Vanishing.Length; i++) Vanishing[i].active = true;
    }

        public GameObject[] Vanishing;
    public GameObject[] Moving;
}
