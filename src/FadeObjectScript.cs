/*
 * Start caches the material's shader and color so ReturnShader can restore them after SetShader or
 * SetShoryuken swap shaders; SetOpacity tints the reflection color when the shader has one.
 */
using UnityEngine;

public class FadeObjectScript : MonoBehaviour
{
	Shader m_shader;
	Color m_color = new Color();

	// Use this for initialization
	void Start ()
	{
		m_color = renderer.material.color;
		m_shader = renderer.material.shader;
	}
	
	public void ReturnShader()
	{
		renderer.material.shader = m_shader;
		renderer.material.color = m_color;
	}
	
	public void SetShader()
	{
		renderer.material.shader = Shader.Find("Reflective/Bumped VertexLit");
    }

    public void SetShoryuken()
	{
		
		renderer.material.shader = Shader.Find("GUI/Text Shader");
        renderer.material.color = Color.yellow;
    }

    public void SetOpacity(float p_opacity)
    {
        Color l_reflectColor = Color.black;

        // Returns unchanged if the current shader has no _ReflectColor.
        if (!renderer.material.HasProperty("_ReflectColor"))
        {
            return;
        }

        l_reflectColor = renderer.material.GetColor("_ReflectColor");
        // Opacity 0 gives red 1, green and blue 80/255; opacity 1 adds 0.33 to each.
        l_reflectColor.r = (1 + (p_opacity * .33f));
        l_reflectColor.g = (80f / 255f + (p_opacity * .33f));
        l_reflectColor.b = (80f / 255f + (p_opacity * .33f));
        l_reflectColor.a = 1;

        renderer.material.SetColor("_ReflectColor", l_reflectColor);
    }
}
