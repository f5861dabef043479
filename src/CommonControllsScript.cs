/*
 * Fades the control's GUITexture alpha each fixed step for the derived buttons. Dead or paused
 * steps alpha down by 0.01, and other states step it up. After two seconds, fadeTimer ends the
 * fade by forcing alpha to 0 in dead, win, cutscene or pause, and to 1 otherwise.
 */
using UnityEngine;

public class CommonControllsScript : MonoBehaviour {
	public float fadeTimer;
	public bool isPause;
	public GUITexture guiController;
	
	private void FixedUpdate() {
		// Only a change of the pause flag restarts the fade timer; game-state changes do not.
		if(isPause != PauseScript.s_isPause) {
			isPause = PauseScript.s_isPause;
			fadeTimer = 0.0f;
		}
		
		if(NinjaWizardStats.state == NinjaWizardStats.STATE_DEAD ||
		   NinjaWizardStats.state == NinjaWizardStats.STATE_WIN ||
		   NinjaWizardStats.state == NinjaWizardStats.STATE_CUTSCENE ||
		   PauseScript.s_isPause) {
			Color color = guiController.color;

			fadeTimer += Time.deltaTime;
			if(fadeTimer > 2.0f) {
				color.a = 0.0f;
				guiController.color = color;
				return;
			}
			
			// Clamping first keeps each 0.01 step starting inside 0 to 1.
			if(color.a > 1.0f) {
				color.a = 1.0f;
			}
			else if(color.a < 0.0f) {
				color.a = 0.0f;
			}
			if(NinjaWizardStats.state == NinjaWizardStats.STATE_DEAD ||
			   PauseScript.s_isPause) {
				color.a -= 0.01f;
			} else if(NinjaWizardStats.state != NinjaWizardStats.STATE_DEAD &&
			          !PauseScript.s_isPause) {
				color.a += 0.01f;
			}
			guiController.color = color;
		} else {
			Color color = guiController.color;

			fadeTimer += Time.deltaTime;
			if(fadeTimer > 2.0f) {
				color.a = 1.0f;
				guiController.color = color;
				return;
			}
			
			if(color.a > 1.0f) {
				color.a = 1.0f;
			}
			else if(color.a < 0.0f) {
				color.a = 0.0f;
			}
			if(NinjaWizardStats.state == NinjaWizardStats.STATE_DEAD ||
			   PauseScript.s_isPause) {
				color.a -= 0.01f;
			} else if(NinjaWizardStats.state != NinjaWizardStats.STATE_DEAD &&
			          !PauseScript.s_isPause) {
				color.a += 0.01f;
			}
			guiController.color = color;
		}
	}
}
