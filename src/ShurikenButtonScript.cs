using UnityEngine;

/// <summary>
/// Button for the throwing-star spell; only supplies textures, cooldown and count, the rest comes
/// from InGameSpellsScript.
/// </summary>
public class ShurikenButtonScript : InGameSpellsScript {

	void Awake () {
		
	}
	
	protected override void Start () {
		//Initialization
		m_frontFireTexture = Resources.Load("textures/ui/buttons/spellInGame/btn_shuriken") as Texture2D;
		m_greyScaleFireTexture = Resources.Load("textures/ui/buttons_hit/spellInGameHit/btn_shuriken_hit") as Texture2D;
		m_quantityTexture = Resources.Load("textures/ui/imgs/spellQuantityInfinite") as Texture2D;
		m_isShuriken = true;
		//timer used for cooldown.
		SetDuration(0.5f);

		//Do not use it in awake, because it spawns a new object that needs to be initialize by Resources.Load(), that is only able to run on start.
		base.Start();
	}
	
	protected override void FixedUpdate () {
		// Refreshed every physics step so the button always shows the current star count before
		// the base class runs.
		SetQuantityValue(NinjaTokens.s_shuriken);
		base.FixedUpdate();
	}
}
