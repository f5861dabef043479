/*
 * Credits purchased token packs through a state machine in LateUpdate. It starts up Tapjoy, asks
 * for the purchased item names, and then in LISTEN tallies whatever names the callback has added
 * to the static list. For each pack size it compares the tally with a saved per-pack count and
 * adds only the difference times the pack size to the saved token total. After the app is paused,
 * FixedUpdate asks for the items once more, and the next LISTEN frame processes the reply.
 */
using UnityEngine;
using System.Collections.Generic;

public class TapJoyScript : MonoBehaviour
{
	// This class is using for processing purchases

	public static List<string> s_listenToThis = null;

	public const int STATE_INIT = 0;
	public const int STATE_READY = 1;
	public const int STATE_INIT_REJECTED = 2;
	public const int STATE_LISTEN = 3;
	public const int STATE_DONE = 4;
	public const int STATE_RESTORE_TRANSACTION = 5;
	public const int STATE_WAIT_RESTORE_TRANSACTION = 6;

	public static int s_state = 0;

	private bool m_isOff = false;

	static Dictionary<string, int> ch;

	void Start()
	{
		s_listenToThis = new List<string>();
		// Each callback appends names to the list, which only LISTEN reads and clears.
		TapjoyAndroid.purchasedItemsReceived = p_items => s_listenToThis.AddRange(p_items);

		// Setting this to true stops FixedUpdate from sending its own request until
		// OnApplicationPause clears the flag.
		m_isOff = true;
		s_state = STATE_INIT;
	}

	void FixedUpdate()
	{
		if (!m_isOff)
		{
			m_isOff = true;	
			TapjoyAndroid.getPurchasedItems();
		}
	}

	void LateUpdate()
	{
		switch (s_state)
		{
			case STATE_INIT:

				TapjoyAndroid.init("YOUR_TAPJOY_APP_ID", "YOUR_TAPJOY_SECRET_KEY", false);

				s_state = STATE_READY;
				break;

			case STATE_READY:

				// READY moves on to the purchase request in the next frame without doing anything
				// else.
				s_state = STATE_RESTORE_TRANSACTION;
				break;

			case STATE_RESTORE_TRANSACTION:

				TapjoyAndroid.getPurchasedItems();
				s_state = STATE_LISTEN;
				break;

			case STATE_LISTEN:

				int nin10cnt = 0;
				int nin20cnt = 0;
				int nin30cnt = 0;
				int nin50cnt = 0;
				if (s_listenToThis != null)
				{
					foreach (string s in s_listenToThis)
					{
						switch (s)
						{
							case "10 Ninja Tokens": nin10cnt++; break;
							case "20 Ninja Tokens": nin20cnt++; break;
							case "30 Ninja Tokens": nin30cnt++; break;
							case "50 Ninja Tokens": nin50cnt++; break;
						}
					}

					// Clearing the list keeps names from being counted again on later frames, so
					// each tally covers only the names received since the last frame.
					s_listenToThis.Clear();

					// 10
					if (nin10cnt > PlayerPrefs.GetInt("NINJA_TOKENS_10", 0))
					{
						PlayerPrefs.SetInt("NINJA_TOKENS", PlayerPrefs.GetInt("NINJA_TOKENS", 0)
						    									+ (nin10cnt - PlayerPrefs.GetInt("NINJA_TOKENS_10")) * 10);

						PlayerPrefs.SetInt("NINJA_TOKENS_10", nin10cnt);
						PlayerPrefs.Save();
					}

					// 20
					if (nin20cnt > PlayerPrefs.GetInt("NINJA_TOKENS_20", 0))
					{
						PlayerPrefs.SetInt("NINJA_TOKENS", PlayerPrefs.GetInt("NINJA_TOKENS", 0)
						    									+ (nin20cnt - PlayerPrefs.GetInt("NINJA_TOKENS_20")) * 20);

						PlayerPrefs.SetInt("NINJA_TOKENS_20", nin20cnt);
						PlayerPrefs.Save();
					}

					// 30
					if (nin30cnt > PlayerPrefs.GetInt("NINJA_TOKENS_30", 0))
					{
						PlayerPrefs.SetInt("NINJA_TOKENS", PlayerPrefs.GetInt("NINJA_TOKENS", 0)
						                   + (nin30cnt - PlayerPrefs.GetInt("NINJA_TOKENS_30")) * 30);

						PlayerPrefs.SetInt("NINJA_TOKENS_30", nin30cnt);
						PlayerPrefs.Save();
					}

					// 50
					if (nin50cnt > PlayerPrefs.GetInt("NINJA_TOKENS_50", 0))
					{
						PlayerPrefs.SetInt("NINJA_TOKENS", PlayerPrefs.GetInt("NINJA_TOKENS", 0) 
						    								+ (nin50cnt - PlayerPrefs.GetInt("NINJA_TOKENS_50")) * 50);

						PlayerPrefs.SetInt("NINJA_TOKENS_50", nin50cnt);
						PlayerPrefs.Save();
					}

					// The static total is refreshed from the saved value after all four packs have
					// been checked.
					NinjaTokens.s_ninjaTokens = PlayerPrefs.GetInt("NINJA_TOKENS", 0);
				}
				
				break;

			case STATE_INIT_REJECTED:

				// The rejected and done states do nothing here.
				break;

			case STATE_DONE:

				break;
		}

	}


	/// <summary>
	/// This reopens the one-shot request in FixedUpdate, so purchases made while the app was in the
	/// background get collected.
	/// </summary>
	void OnApplicationPause()
	{
		m_isOff = false;
	}
}
