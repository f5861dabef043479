/*
 * Each physics step turns the object to face the main camera, if one exists.
 */
using UnityEngine;

public class LookAtCam : MonoBehaviour
{
	
	
	void FixedUpdate ()
	{
		if (Camera.main == null)
			return;

		transform.LookAt(Camera.main.transform);
	}
}
