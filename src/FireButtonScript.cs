/*
 * Fire spell button. Start loads the images and fonts before base.Start passes them on for layout,
 * and sets a 0.1 fill rate, about a 10 s cooldown. Each physics step copies the fire token count
 * into the badge.
 */
using UnityEngine;

public class FireButtonScript : InGameSpellsScript 
{
	void Awake () 
	{
	}
	
	// Use this for initialization
	protected override void Start ()
	{
        m_frontFireTexture = Resources.Load("textures/ui/buttons/spellInGame/btn_fire") as Texture2D;
        m_greyScaleFireTexture = Resources.Load("textures/ui/buttons_hit/spellInGameHit/btn_fire_hit") as Texture2D;
        m_quantityTexture = Resources.Load("textures/ui/imgs/spellQuantity") as Texture2D;

        m_myFont = Resources.Load("fonts/DroidSans-Bold18sml") as Font;
        m_myFontSmall = Resources.Load("fonts/DroidSans-Bold13") as Font; 

		SetDuration(0.1f);

        base.Start();
	}

    protected override void FixedUpdate()
    {
        SetQuantityValue(NinjaTokens.s_fire);
        base.FixedUpdate();
    }
}
