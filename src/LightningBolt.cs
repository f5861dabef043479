using UnityEngine;

/// <summary>
/// The polar bear's eye laser: while enabled with a target, its line runs from the eye to the
/// target.
/// </summary>
public class LightningBolt : MonoBehaviour {
	public Transform target;
	public Renderer eyeRenderer;
	
	private LineRenderer m_line;
	
	void Awake () 
	{
		m_line = GetComponent(typeof(LineRenderer)) as LineRenderer;
		eyeRenderer = renderer;
		// Hidden until PolarBearScript fires the laser.
		eyeRenderer.enabled = false;
		m_line.SetVertexCount(2);
	}
	
	void Update () 
	{
		if (target == null) return;
		
		m_line.SetPosition(0, transform.position);
		m_line.SetPosition(1, target.position);
	}
}
