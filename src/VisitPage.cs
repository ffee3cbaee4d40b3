/*
 * Clicked opens a store search page through the platform's URL handler.
 */
#pragma warning disable 1591

using UnityEngine;

[System.Serializable]
public class VisitPage : MonoBehaviour {
	public virtual void Clicked (){
		Application.OpenURL("market://search?q=pub:MelmeFen-Pro");
	}
}
