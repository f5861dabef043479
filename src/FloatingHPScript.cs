/*
 * Draws a green health bar 1.5 units above the enemy and shrinks it to match EnemyScript's life
 * each fixed step. Once life drops to 1 or less, it removes the bar and itself.
 */
using UnityEngine;

public class FloatingHPScript : MonoBehaviour {
	public LineRenderer lineRenderer;
	private GameObject m_lifeObj;
	
	private EnemyStats m_es;
	
	private void Start() {
		m_lifeObj = new GameObject();
		m_lifeObj.transform.parent = transform;
		m_lifeObj.transform.localPosition = new Vector3(0, 1.5f, 0);
		m_lifeObj.transform.localEulerAngles = Vector3.zero;
		m_lifeObj.transform.localScale = Vector3.one;
		lineRenderer = m_lifeObj.AddComponent<LineRenderer>();
		lineRenderer.useWorldSpace = false;
		lineRenderer.material = new Material(Shader.Find("Particles/Additive"));
		lineRenderer.SetColors(Color.green, Color.green);
		lineRenderer.SetPosition(0, new Vector3(0.4f, 0, 0));
		lineRenderer.SetPosition(1, new Vector3(-0.4f, 0, 0));
		lineRenderer.SetWidth(0.1f, 0.1f);
		m_es = GetComponent<EnemyScript>();
	}
	
	private void FixedUpdate() {
		m_lifeObj.transform.LookAt(Camera.main.transform);
		if(m_es == null) { m_es = GetComponent<EnemyScript>(); return; }
		// Nothing is drawn until maxLife is set, which also keeps the division below from using
		// zero.
		if(m_es.maxLife == 0) return;
		if(m_es.life <= 1) {
			Destroy(m_lifeObj);
			Destroy(this);
			return;
		}
		// The left end stays at 0.4 and the right end is 0.4 minus life over 1.25 maxLife: full
		// life gives -0.4 and half life gives 0.
		lineRenderer.SetPosition(1, new Vector3((-m_es.life/(m_es.maxLife*1.25f)) + 0.4f, 0, 0));
	}
}
