/*
 * Turns a yes answer to an alert dialog into the action for the dialog named by the static state,
 * and turns a billing success into a saved unlock flag. Handlers are attached in OnEnable and
 * removed in OnDisable, so only an enabled listener reacts. Whoever opens a dialog must set state
 * first, because AlertButtonClicked reads it only when the answer comes. The purchase states reach
 * PurchaseSucceeded only through the billing success event.
 */
using UnityEngine;
using System;

/// <summary>
/// Handles the answer to the dialogs MainMenuGuiScript opens. state tells which dialog is open;
/// only the positive button acts.
/// </summary>
public class EtceteraAndroidEventListener : MonoBehaviour
{
    /// <summary>
    /// Values 0 to 16 each pick an action; any other value makes a yes do nothing.
    /// </summary>
    public static int state;

    private const string FEEDBACK_MAIL = "feedback@apps.example";

    void OnEnable()
    {
        EtceteraAndroid.alertButtonClickedEvent += AlertButtonClicked;
        IABAndroid.purchaseSucceededEvent += PurchaseSucceeded;
    }

    /// <summary>
    /// The events are static, so removing the handlers here is what stops a disabled listener from
    /// still being called.
    /// </summary>
    void OnDisable()
    {
        EtceteraAndroid.alertButtonClickedEvent -= AlertButtonClicked;
        IABAndroid.purchaseSucceededEvent -= PurchaseSucceeded;
    }

    void AlertButtonClicked(string p_button)
    {
        // The clicked button is matched by its localized text, so the positive button must carry
        // exactly that yes string, and LocalizedResource must already hold an implementation.
        if (p_button != LocalizedResource.GetString(_ILocalizedResource_Impl.yes))
            return;

        switch (state)
        {
            case 0: IABAndroid.purchaseProduct("doubledamage"); break;
            case 1: IABAndroid.purchaseProduct("doubleattack"); break;
            case 2: IABAndroid.purchaseProduct("doublemovement"); break;
            case 3: IABAndroid.purchaseProduct("bearfood"); break;
            case 4:
            // States 4 and 5 both open the offers store.
            case 5: TapjoyAndroid.showOffers(); break;
            case 6:
                PlayerPrefs.DeleteAll();
                // Saving right after DeleteAll makes the wipe persist before the menu scene loads.
                PlayerPrefs.Save();
                Application.LoadLevel("MainMenuScene");
                break;
            case 7: EvtarelAdsManagerScript.EvtarelMoreApps(); break;
            case 8: IABAndroid.purchaseProduct("fullgame"); break;
            case 9: EvtarelAdsManagerScript.RateApp(); break;
            case 10:
                // Subject and body are percent-escaped, so localized text holding spaces or
                // ampersands stays a single query value.
                Application.OpenURL("mailto:" + FEEDBACK_MAIL
                    + "?subject=" + Uri.EscapeDataString(LocalizedResource.GetString(_ILocalizedResource_Impl.feedback))
                    + "&body=" + Uri.EscapeDataString(LocalizedResource.GetString(_ILocalizedResource_Impl.feedMessage)));
                break;
            case 11: IABAndroid.purchaseProduct("fire"); break;
            case 12: IABAndroid.purchaseProduct("sword"); break;
            case 13: IABAndroid.purchaseProduct("heal"); break;
            case 14: IABAndroid.purchaseProduct("ice"); break;
            case 15: IABAndroid.purchaseProduct("lightning"); break;
            case 16: IABAndroid.purchaseProduct("tornado"); break;
        }
    }

    /// <summary>
    /// Unlocks only what billing reports as bought.
    /// </summary>
    void PurchaseSucceeded(string p_productId)
    {
        // An unknown id returns before Save, so nothing is written; a known one sets its flag to 1
        // and is saved at once.
        switch (p_productId)
        {
            case "doubledamage": PlayerPrefs.SetInt("IS_DD_PURCHASED", 1); break;
            case "doubleattack": PlayerPrefs.SetInt("IS_DA_PURCHASED", 1); break;
            case "doublemovement": PlayerPrefs.SetInt("IS_DM_PURCHASED", 1); break;
            case "bearfood": PlayerPrefs.SetInt("IS_BF_PURCHASED", 1); break;
            case "fire": PlayerPrefs.SetInt("IS_FIRE_PURCHASED", 1); break;
            case "sword": PlayerPrefs.SetInt("IS_SWORD_PURCHASED", 1); break;
            case "heal": PlayerPrefs.SetInt("IS_HEAL_PURCHASED", 1); break;
            case "ice": PlayerPrefs.SetInt("IS_ICE_PURCHASED", 1); break;
            case "lightning": PlayerPrefs.SetInt("IS_LIGHTNING_PURCHASED", 1); break;
            // The tornado product is stored under the IS_WIND_PURCHASED key.
            case "tornado": PlayerPrefs.SetInt("IS_WIND_PURCHASED", 1); break;
            case "fullgame":
                PlayerPrefs.SetInt("FULL_GAME", 1);
                // Buying the full game also hides the ads at once.
                EvtarelExt.Ads.UndisplayAds();
                break;
            default:
                return;
        }
        PlayerPrefs.Save();
    }
}
