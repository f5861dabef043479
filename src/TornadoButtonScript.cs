using UnityEngine;

/// <summary>
/// Button for the tornado spell; unlike the star button it also loads fonts for its count.
/// </summary>
public class TornadoButtonScript : InGameSpellsScript {

	void Awake () {
		
	}
	
	protected override void Start () {
		//Initialization
		m_frontFireTexture = Resources.Load("textures/ui/buttons/spellInGame/btn_Tornado") as Texture2D;
		m_greyScaleFireTexture = Resources.Load("textures/ui/buttons_hit/spellInGameHit/btn_Tornado_hit") as Texture2D;
		// Uses the plain quantity image rather than the infinite one, since the count is drawn
		// with the fonts below.
		m_quantityTexture = Resources.Load("textures/ui/imgs/spellQuantity") as Texture2D;
		m_myFont = Resources.Load("fonts/DroidSans-Bold18sml") as Font;
		m_myFontSmall = Resources.Load("fonts/DroidSans-Bold13") as Font;
		//timer used for cooldown.
		SetDuration(0.08f);

		//Do not use it in awake, because it spawns a new object that needs to be initialize by Resources.Load(), that is only able to run on start.
		base.Start();
	}
	
	protected override void FixedUpdate () {
		// Count is pushed before base.FixedUpdate so the base class sees this step's tornado
		// count.
		SetQuantityValue(NinjaTokens.s_tornado);
		base.FixedUpdate();
	}
}
