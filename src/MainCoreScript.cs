using UnityEngine;

public class MainCoreScript : MonoBehaviour
{
	public static int currentLevel = 0;
	
	// Use this for initialization
	
	void Start()
	{
		// Static fields keep their values across scene loads, so Start resets the level to zero.
		currentLevel = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
