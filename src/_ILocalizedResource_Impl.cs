/*
 * Supplies localized fonts and strings from Resources folders named localization/ plus a Languages
 * name, and registers itself with LocalizedResource in Awake. Every getFont or GetString call
 * first maps the device's Java locale to a Languages member, so a locale change shows up on the
 * next lookup. Strings are numbered records in one text asset per language, looked up by the
 * integer constants declared here.
 */
using UnityEngine;
using System;
using System.IO;

public class _ILocalizedResource_Impl : MonoBehaviour, ILocalizedResource
{
    /// <summary>
    /// Member names are the upper-cased locale codes, with ZH_CN for mainland China. They also name
    /// the resource folders, so a new language needs both a member and a folder.
    /// </summary>
    public enum Languages
    {
        EN,
        DE,
        JA,
        ZH_CN,
        ZH,
        CS,
        DA,
        NL,
        FI,
        FR,
        EL,
        HE,
        HI,
        IT,
        KO,
        NB,
        PL,
        PT,
        RU,
        ES,
        SV,
        TR,
        TL,
        TH,
        IN,
        AR,
        MS,
        NO
    }
    public const string RESOURCE_PATH = @"localization/"; // should not be null nor empty
    #region STRING CONSTANTS

    /// <summary>
    /// Record indexes into each language's strings asset, counted from 0 in file order.
    /// </summary>
    public const int LANGUAGE = 0;
    public const int doubleDamage = 1;
    public const int doubleAttack = 2;
    public const int doubleMovement = 3;
    public const int bearFood = 4;
    public const int dummy23 = 5;
    public const int alertReset = 6;
    public const int alertDD = 7;
    public const int alertDA = 8;
    public const int alertDM = 9;
    public const int alertBF = 10;
    public const int alertNT = 11;
    public const int dummy24 = 12;
    public const int dummy25 = 13;
    public const int dummy26 = 14;
    public const int dummy27 = 15;
    public const int dummy28 = 16;
    public const int dummy29 = 17;
    public const int dummy30 = 18;
    public const int dummy31 = 19;
    public const int dummy32 = 20;
    public const int dummy33 = 21;
    public const int dummy34 = 22;
    public const int dummy35 = 23;
    public const int alertBuyToken = 24;
    public const int dummy36 = 25;
    public const int dummy37 = 26;
    public const int dummy38 = 27;
    public const int dummy39 = 28;
    public const int dummy40 = 29;
    public const int dummy41 = 30;
    public const int dummy42 = 31;
    public const int dummy43 = 32;
    public const int dummy44 = 33;
    public const int dummy45 = 34;
    public const int dummy46 = 35;
    public const int dummy47 = 36;
    public const int dummy48 = 37;
    public const int dummy49 = 38;
    public const int dummy50 = 39;
    public const int dummy51 = 40;
    public const int dummy52 = 41;
    public const int dummy53 = 42;
    public const int dummy54 = 43;
    public const int dummy55 = 44;
    public const int dummy56 = 45;
    public const int dummy57 = 46;
    public const int dummy58 = 47;
    public const int dummy59 = 48;
    public const int dummy60 = 49;
    public const int dummy61 = 50;
    public const int dummy1 = 51;
    public const int dummy2 = 52;
    public const int dummy3 = 53;
    public const int dummy4 = 54;
    public const int dummy5 = 55;
    public const int dummy6 = 56;
    public const int dummy7 = 57;
    public const int dummy8 = 58;
    public const int dummy9 = 59;
    public const int dummy10 = 60;
    public const int dummy11 = 61;
    public const int dummy12 = 62;
    public const int dummy13 = 63;
    public const int dummy14 = 64;
    public const int dummy15 = 65;
    public const int dummy16 = 66;
    public const int dummy17 = 67;
    public const int dummy18 = 68;
    public const int dummy19 = 69;
    public const int yes = 70;
    public const int no = 71;
    public const int dummy22 = 72;
    public const int feedback = 73;
    public const int feedMessage = 74;
    public const int sendFeedback = 75;
    public const int close = 76;
    public const int alert = 77;
    public const int networkError = 78;
    public const int unreachable = 79;
    public const int unlockedSpells = 80;
    public const int noAds = 81;
    public const int freeApps = 82;
    public const int rateApp = 83;
    public const int moreApps = 84;
    public const int alertFire = 85;
    public const int alertGiantSword = 86;
    public const int alertHeal = 87;
    public const int alertIce = 88;
    public const int alertLightning = 89;
    public const int alertTornado = 90;

    #endregion // STRING CONSTANTS

    #region FIELDS

    /// <summary>
    /// Set by SetLanguage at the start of every lookup.
    /// </summary>
    Languages m_curLang;

    #endregion // FIELDS
	
    public _ILocalizedResource_Impl()
    {
    }

    #region PRIVATE METHODS

    private void SetLanguage() 
    {
        if(Application.isEditor)
        {
            m_curLang = Languages.EN;
            return;
        }
        
        string s = null;
        
        using (var actClass = new AndroidJavaClass ("java.util.Locale"))
        {
             using (var actObject = actClass.CallStatic<AndroidJavaObject> ("getDefault"))
             {
                 s = actObject.Call<string>("getLanguage");
                 // Only mainland China has its own strings; other Chinese locales read ZH.
                 if (s.CompareTo("zh") == 0 && actObject.Call<string>("getCountry").CompareTo("CN") == 0)
                 {
                     s = s + "_CN";
                 }
                 // The platform reports Hebrew by its legacy code "iw".
                 else if (s.CompareTo("iw") == 0)
                 {
                     s = "he";
                 }
             }
        }
        try 
        {
            // The code is upper-cased and parsed as a member name, so "zh_CN" becomes ZH_CN and
            // "fr" becomes FR. A code with no member, such as "sw", makes Enum.Parse throw and
            // falls back to EN.
            m_curLang = (Languages)Enum.Parse(typeof(Languages), s.ToUpper());
        }
        catch(Exception) 
        {
            m_curLang = Languages.EN;
        }
    }
    #endregion // PRIVATE METHODS
	
    #region ILocalizedResource
    public void Awake ()
    {
        // Passes this instance to LocalizedResource.SetImpl when the component wakes.
        LocalizedResource.SetImpl(this);
    }

    /// <summary>
    /// Возвращает локализованый футкомплект для текущего языка
    /// </summary>
    public Font getFont ()
    {
        return getFont(0);
    }

    /// <summary>
    /// Возвращает локализованый футкомплект по размеру
    /// </summary>
    public Font getFont (int p_size)
    {
        SetLanguage ();
        // Every asset in the language folder is loaded. The first asset, if it is a Font, is the
        // default, and the first font whose name ends in "_" plus the size wins. Example: fonts
        // Main_12 and Main_24 with size 24 give Main_24, size 30 gives the first asset, and
        // getFont() asks for "_0".
        UnityEngine.Object[] fonts = Resources.LoadAll (RESOURCE_PATH + m_curLang);
        Font res = (fonts.Length > 0 ? fonts[0] as Font : null);
        foreach (UnityEngine.Object item in fonts) {
            Font f = item as Font;
            if (f == null) { continue; }
            if (f.name.EndsWith ("_" + p_size)) {
                res = f;
                break;
            }
        }
        return res;
    }

    /// <summary>
    /// Возвращает локализованую строку по id для текущего языка
    /// </summary>
    public string GetString (int p_stringIdx)
    {
        SetLanguage ();
        // The strings asset must exist for the current language; otherwise .bytes is read from
        // null and throws.
        MemoryStream stream = new MemoryStream ((Resources.Load (RESOURCE_PATH + m_curLang + "/strings") as TextAsset).bytes);
        StreamReader reader = new StreamReader (stream);
        int l_curStr = 0;
        string res = string.Empty;
        // Characters accumulate until a 0x01 separator, which ends record l_curStr; that record is
        // returned when it matches p_stringIdx. Example: "Yes", 0x01, "No", 0x01 with index 1
        // skips Yes, moves the count to 1 and returns No. A final record with no separator after
        // it is never returned, and an index past the last record gives "!string-not-found".
        while (!reader.EndOfStream) {
            int next = reader.Read ();
            if (next == 0x01) {
                if (l_curStr != p_stringIdx) {
                    res = string.Empty;
                    l_curStr++;
                    continue;
                } else {
                    return res;
                }
            }
            res += char.ConvertFromUtf32 (next);
        }
        return "!string-not-found";
    }

    #endregion
}
