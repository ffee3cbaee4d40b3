/*
 * Each frame with at least one touch, casts a ray from the first touch through the main camera and
 * checks whether the hit collider is tagged Btn.
 */
#pragma warning disable 1591

using UnityEngine;

[System.Serializable]
public class touchtest : MonoBehaviour {
	public virtual void Update (){
		if(Input.touchCount>0){
			Ray ray = Camera.main.ScreenPointToRay (Input.GetTouch(0).position);
			RaycastHit hit = new RaycastHit();
			if (Physics.Raycast (ray, out hit)){
				if(hit.collider.tag=="Btn"){
				}
			}
		}
	}
}
