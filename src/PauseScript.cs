/*
 * Static pause and audio flags shared between scripts without an instance.
 */
using UnityEngine;

public class PauseScript
{ 
	// ポーズ中か。
	public static bool	s_isPause = false;
	public static bool	s_canPause;
	public static bool	s_isSfx;
	public static bool	s_isBgm;
}
