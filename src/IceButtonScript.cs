/*
 * Ice spell button. Start loads the images and fonts before base.Start uses them for layout, and
 * sets a 0.08 fill rate, a 12.5 s cooldown. Each physics step copies the ice token count into the
 * badge.
 */
using UnityEngine;

public class IceButtonScript : InGameSpellsScript 
{
    void Awake () 
    {
    }
    
    // Use this for initialization
    protected override void Start ()
    {
        m_frontFireTexture = Resources.Load("textures/ui/buttons/spellInGame/btn_ice") as Texture2D;
        m_greyScaleFireTexture = Resources.Load("textures/ui/buttons_hit/spellInGameHit/btn_ice_hit") as Texture2D;
        m_quantityTexture = Resources.Load("textures/ui/imgs/spellQuantity") as Texture2D;
        
        m_myFont = Resources.Load("fonts/DroidSans-Bold18sml") as Font;
        m_myFontSmall = Resources.Load("fonts/DroidSans-Bold13") as Font; 

        SetDuration(0.08f);
        
        base.Start();
    }

    protected override void FixedUpdate()
    {
        SetQuantityValue(NinjaTokens.s_ice);
        base.FixedUpdate();
    }
}
