/*
 * Runs one gate. A gate is a child named bar1 to bar5 under a set object, and it closes behind the
 * hero and later reopens the next gate. When the object named ninjawizard(Clone) enters, bar5
 * broadcasts SetCollider through the grandparent, loads Ground4Scene and switches to the cutscene
 * state. Every other bar sends StartLoading to the children of an object with a matching tag, and
 * bar1 first loads a ground scene chosen by its set's name. The gate and the next bar both turn
 * solid with a barrier cube. FixedUpdate waits for enemies to appear and then all vanish, then
 * reopens the next bar.
 */
using System.Collections;
using UnityEngine;

public class OneTimePassScript : MonoBehaviour
{
	private bool m_isEntered;
	private bool m_spawnStarted;

	void Start()
	{
		m_isEntered = false;
		m_spawnStarted = false;
		// Turns off collisions between layers 18 and 9 for the whole physics world, not just for
		// this object.
		Physics.IgnoreLayerCollision(18, 9);
	}

	public void SetCollider()
	{
		// A bar already walled (bar5 also gets its own broadcast) stays where it is.
		if (!collider.isTrigger)
			return;
		// The cube is a child with its collider off, so only the gate's own now-solid collider
		// blocks. Pushing the gate 2 units back also moves the cube.
		var l_cube = GameObject.CreatePrimitive(PrimitiveType.Cube);
		l_cube.transform.parent = transform;
		l_cube.transform.localScale = Vector3.one;
		l_cube.transform.position = transform.position;
		l_cube.transform.rotation = transform.rotation;
		l_cube.renderer.material = Resources.Load("Materials/effects/BarrierMaterial") as Material;
		l_cube.collider.enabled = false;
		collider.isTrigger = false;
		transform.position = transform.position + transform.forward * -2.0f;
	}

	public void SetFrontCollider()
	{
		// Stays null for bar5 and for any name outside bar1 to bar4, so the method returns right
		// after creating the cube.
		Transform l_transform = null;

		var l_cube = GameObject.CreatePrimitive(PrimitiveType.Cube);
		l_cube.renderer.material = Resources.Load("Materials/effects/BarrierMaterial") as Material;
		l_cube.collider.enabled = false;

		switch (name)
		{
			case "bar1":
				l_transform = transform.parent.FindChild("bar2");
				break;
			case "bar2":
				l_transform = transform.parent.FindChild("bar3");
				break;
			case "bar3":
				l_transform = transform.parent.FindChild("bar4");
				break;
			case "bar4":
				l_transform = transform.parent.FindChild("bar5");
				break;
			case "bar5":
				l_cube.active = false;
				break;
		}

		if (l_transform == null)
			return;

		// The next bar turns solid and gets the cube as its only child. RemoveHelper later
		// destroys that child through GetChild(0).
		l_transform.collider.isTrigger = false;

		l_cube.transform.parent = l_transform;
		l_cube.transform.position = l_transform.position;
		l_cube.transform.rotation = l_transform.rotation;
		l_cube.transform.localScale = Vector3.one;
	}

	private void RemoveHelper(int p_what)
	{
		// Takes child 0 to be the barrier. Restoring the trigger lets the hero pass the named bar
		// again.
		if (transform.parent.FindChild("bar" + p_what).GetChildCount() > 0)
		{
			Destroy(transform.parent.FindChild("bar" + p_what).GetChild(0).gameObject);
			transform.parent.FindChild("bar" + p_what).collider.isTrigger = true;
		}
	}

	/// <summary>
	/// There is no case for bar5, because no bar follows it.
	/// </summary>
	public void RemoveCollider()
	{
		switch (name)
		{
			case "bar1":
				RemoveHelper(2);
				break;
			case "bar2":
				RemoveHelper(3);
				break;
			case "bar3":
				RemoveHelper(4);
				break;
			case "bar4":
				RemoveHelper(5);
				break;
		}
	}

	private IEnumerator LoadThis(Transform p_trans)
	{
		// Each child gets its own coroutine, so all the StartLoading sends happen at the end of
		// the same frame.
		yield return new WaitForEndOfFrame();
		p_trans.SendMessage("StartLoading");
	}

	private IEnumerator LoadNomnoms()
	{
		// The tag is the parent's name plus this bar's name; for example, set1 and bar2 give
		// "set1bar2".
		var go = GameObject.FindWithTag(transform.parent.name + name);
		yield return go;
		if (go != null)
		{
			foreach (Transform t in go.transform)
			{
				if (t != null)
					StartCoroutine(LoadThis(t));
			}
		}
	}

	private IEnumerator LoadObjects()
	{
		AsyncOperation async = null;
		if (string.CompareOrdinal("bar1", name) == 0)
		{
			switch (transform.parent.name)
			{
				case "set1":
					FlurryManager.Flurry1stPathEvent();
					async = Application.LoadLevelAdditiveAsync("Ground1Scene");
					break;
				case "set2":
					FlurryManager.Flurry2ndPathEvent();
					async = Application.LoadLevelAdditiveAsync("Ground2Scene");
					break;
				case "set3":
					FlurryManager.Flurry3rdPathEvent();
					async = Application.LoadLevelAdditiveAsync("Ground3Scene");
					break;
			}
		}
		// For bars 2 to 4, async stays null and yielding it waits one frame. For bar1 the tag
		// lookup runs only after the additive scene has finished loading.
		yield return async;
		StartCoroutine(LoadNomnoms());
	}

	void FixedUpdate()
	{
		if (m_isEntered == false)
			return;
		// Player states 2 and 4 end an entered gate. Until then the state may still be the last
		// round's, which the hero resets only once it starts after the ground.
		if (NinjaWizardStats.state == NinjaWizardStats.STATE_WIN || NinjaWizardStats.state == NinjaWizardStats.STATE_DEAD)
			Destroy(this);
		if (m_spawnStarted == false)
		{
			// Enemies must appear first, so the empty check below cannot fire before StartLoading
			// has spawned anything.
			if (FindObjectsOfType(typeof(EnemyScript)).Length > 0)
				m_spawnStarted = true;
		}
		else
		{
			// Once every EnemyScript is gone, the next bar reopens and this component removes
			// itself, so it clears only once.
			if (FindObjectsOfType(typeof(EnemyScript)).Length == 0)
			{
				RemoveCollider();
				Destroy(this);
			}
		}
	}

	void OnTriggerEnter(Collider p_col)
	{
		if (m_isEntered == true)
			return;
		// An exact ordinal match on the spawned hero clone's name.
		if (string.CompareOrdinal("ninjawizard(Clone)", p_col.name) == 0)
		{
			if (string.CompareOrdinal(name, "bar5") == 0)
			{
				// Reaches the bars of every set under the grandparent, so all gates close.
				transform.parent.transform.parent.BroadcastMessage("SetCollider");
				Application.LoadLevelAdditiveAsync("Ground4Scene");
				NinjaWizardStats.state = NinjaWizardStats.STATE_CUTSCENE;
				p_col.BroadcastMessage("ReturnShader");
			}
			else
			{
				StartCoroutine(LoadObjects());
			}
			SetCollider();
			SetFrontCollider();
			// Set last. Later entries are ignored from here, and FixedUpdate starts watching
			// enemies.
			m_isEntered = true;
		}
	}
}
