/*
 * Loads a grayscale shader at Start, disabling the component if it is missing or unsupported;
 * subclasses get a lazily built material that OnDisable destroys.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
[AddComponentMenu ("")]
public class ImageEffectBase : MonoBehaviour
{
	public Shader shader;
	Material m_Material;
	
	protected virtual void Start() {
        shader = Resources.Load("shaders/GrayscaleEffect") as Shader;
		// Disable if we don't support image effects
		if (!shader || !shader.isSupported)
			enabled = false;
	}
	
	protected Material material {
		get {
			// Destroyed materials compare equal to null, so access after OnDisable builds a new
			// one.
			if (m_Material == null) {
				m_Material = new Material (shader);
				m_Material.hideFlags = HideFlags.HideAndDontSave;
			}
			return m_Material; 
		}	
	}
	
	protected virtual void OnDisable() {
		if( m_Material ) {
			DestroyImmediate( m_Material );
		}
	}
}
