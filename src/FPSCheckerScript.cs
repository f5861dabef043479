/*
 * Measures the average frame rate over each updateInterval once a 5-second warm-up has passed, and
 * colours the GUIText red below 10, yellow below 30 and green otherwise. After more than 20 red
 * intervals in a row, it first clears both PauseScript audio flags and restarts the warm-up. If
 * the frame rate stays low for another such run, it lowers the quality level one step and destroys
 * its own game object. Start raises quality by one step when it begins at level 0.
 */
using UnityEngine;

public class FPSCheckerScript : MonoBehaviour
{
	
	public 	float	updateInterval = 0.5f;
	private float 	accum;
	private int	frames;
	private float	timeleft;
	private bool m_isDestroyed;
	private bool m_dropAudio;
	private float m_timer;
	private float m_lowResTimer;
	
	void Start()	
	{
		if( !guiText )
		{
			Debug.Log ("UtilityFramesPerSecond needs a GUIText component!" );
			enabled = false;
			return;
		}
		
		timeleft = updateInterval;
		
		// 起動時の描画クオリティレベルを取得
		int qualityLevel = QualitySettings.GetQualityLevel();
		
		// 最低描画クオリティの場合、一段階上げる
		if( 0 == qualityLevel )
			QualitySettings.IncreaseLevel();
		
		m_isDestroyed = false;
		m_dropAudio = false;
		m_timer = 0;
		m_lowResTimer = 0;
	}
	
	void Update ()
	{
		// ゲーム開始して5秒経たない場合は処理を行わない
		m_timer += Time.deltaTime;
		
		if( 5 > m_timer )
			return;
		
		timeleft -= Time.deltaTime;
		// Each frame adds its instantaneous rate scaled by timeScale, e.g. deltaTime 0.05 at
		// timeScale 1 adds 20, so accum/frames is the interval average.
		accum += Time.deltaTime > 0 ? Time.timeScale/Time.deltaTime : 0;
		frames += 1;
		
		// Interval ended - update GUI text and start new interval
		if (timeleft <= 0) 
		{
			float realTimeFPSResult = accum/frames;
			
			if( 10.0f > realTimeFPSResult )
			{
				guiText.material.color = Color.red;
				
				m_lowResTimer += 1;
				
				// Any yellow or green interval resets this count, so only more than 20 consecutive
				// red intervals reach here.
				if( 20 < m_lowResTimer )
				{
					m_lowResTimer = 0;
					if( false == m_dropAudio ){
						PauseScript.s_isBgm = false;
						PauseScript.s_isSfx = false;
						// Resetting the timer makes the 5-second wait apply again before measuring
						// resumes.
						m_timer = 0;
						m_dropAudio = true;
					}
					// クオリティドロップ処理
					else if( false == m_isDestroyed )
					{	
						QualitySettings.DecreaseLevel();
						
						// デバッグ元になるオブジェクトを削除
						m_isDestroyed = true;
						
						Destroy( this.gameObject );
					}
				}
			}
			else  if( 30.0f > realTimeFPSResult )
			{
				if( 0 != m_lowResTimer )
					m_lowResTimer = 0;
			
				guiText.material.color = Color.yellow;
			}
			else
			{
				if( 0 != m_lowResTimer )
					m_lowResTimer = 0;
			
				guiText.material.color = Color.green;
			}
			
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
	}
}
