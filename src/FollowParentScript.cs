using UnityEngine;

public class FollowParentScript : MonoBehaviour
{
	public float y;
	
	// Update is called once per frame
	void LateUpdate ()
	{	
		// LateUpdate runs after the parent has moved this frame, and the height stays pinned at
		// 30.
		transform.position = new Vector3(transform.parent.position.x ,30, transform.parent.position.z);
	}
}
