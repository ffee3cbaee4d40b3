using UnityEngine;

public class Goal : MonoBehaviour
{
	public GameObject CameraTarget;

	public GameObject Score;

	/// <summary>
	/// A ball that enters the goal scores one point, goes without an explosion and moves the camera
	/// to the next level.
	/// </summary>
	public virtual void OnTriggerEnter(Collider coll)
	{
		if (coll.gameObject.tag == "Ball")
		{
			Score.SendMessage("up", 1);
			coll.gameObject.SendMessage("Target");
			CameraTarget.SendMessage("Next");
		}
	}
}
