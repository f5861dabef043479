/*
 * Once time seconds have passed, a coroutine sets the fade flag after 0.3 seconds. From then on,
 * each fixed step moves the first child's material alpha 30% toward zero.
 */
using UnityEngine;
using System.Collections;

public class FadeEffectScript : MonoBehaviour
{
	public float time;
	
	private float m_timer;
	private bool m_isFade;
	
	// Use this for initialization
	// 初期化処理
	void Start ()
	{
		m_timer = 0f;
		m_isFade = false;
	}
	
	IEnumerator FadeOut()
	{
		yield return new WaitForSeconds(0.3f);

		// フェードアウト判定オン
		m_isFade = true;
	}
	
	void FixedUpdate ()
	{
		m_timer += Time.deltaTime;
				
		if ( m_timer > time )
		{
			StartCoroutine( FadeOut() );
		}
		
		// ロゴが表示されたらフェードアウト
		if( m_isFade )
		{
			Color c = transform.GetChild(0).renderer.material.color;
			Color d = c;
			c.a = 0;
			// Each step keeps 70% of the alpha, e.g. 1, 0.7, 0.49.
			transform.GetChild(0).renderer.material.color = Color.Lerp( d, c, 0.3f );
		}	
	}
}
