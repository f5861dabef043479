/*
 * Rotates the object 5 degrees about its local up axis every physics step.
 */
using UnityEngine;

public class SpinMeScript : MonoBehaviour
{
	
	void FixedUpdate ()
	{
		transform.Rotate( Vector3.up * 5 );
	}
}
