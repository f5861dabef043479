/*
 * Static helpers for the game: Android ad calls through the current Unity activity, lookup of text
 * tables held by an EvtarelValuesExt instance for the device locale, form-encoded requests to the
 * game's web services, and Facebook and Twitter sharing with an immediate-mode friends list. Each
 * request helper attaches an EvtarelCallWebExt to the main camera's object, fills in its URL and
 * form, and starts it under an id the caller chooses. The caller then polls
 * WebRequests.GetWebRequestValue with that id. The shared request dictionary is the only link
 * between the two sides, and reusing an id replaces the earlier entry.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class EvtarelExt : EvtarelValuesExt
{
    /// <summary>
    /// Ad control is forwarded to methods on the current Unity Android activity. The positions are
    /// Android Gravity values that combine bitwise, as CENTER shows: CENTER_VERTICAL |
    /// CENTER_HORIZONTAL is 16 | 1 = 17.
    /// </summary>
    public class Ads
    {
        public const int TOP = 48; //Gravity.TOP
        public const int BOTTOM = 80; //Gravity.BOTTOM
        public const int RIGHT = 5; //Gravity.RIGHT
        public const int LEFT = 3; //Gravity.LEFT
        public const int CENTER_VERTICAL = 16; //Gravity.CENTER_VERTICAL
        public const int CENTER_HORIZONTAL = 1; //Gravity.CENTER_HORIZONTAL
        public const int CENTER = 17; //Gravity.CENTER

        private static bool m_isAdsInit = false;
        private static AndroidJavaClass m_javaCls;
        private static AndroidJavaObject m_javaObj;
		
        /// <summary>
        /// Resolves the activity once and caches it. The flag is set even when currentActivity
        /// comes back null, and in that case every later call returns false without asking again.
        /// </summary>
        private static bool AdsHelper()
        {
            if(m_isAdsInit == false)
            {
                m_javaCls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                m_javaObj = m_javaCls.GetStatic<AndroidJavaObject>("currentActivity");
                m_isAdsInit = true;
            }
		
            return m_javaObj != null;
        }

        public static void DisplayAds()
        {	
            if(AdsHelper())
            {
                m_javaObj.Call("displayAds");
            }
        }

        public static void UndisplayAds()
        {
            if(AdsHelper())
            {
                m_javaObj.Call("undisplayAds");
            }
        }

        public static void ChangeAdsPos(int p_pos)
        {
            if(AdsHelper())
            {
                // p_pos is passed as an int, so one of the constants above, such as BOTTOM (80),
                // fits directly.
                m_javaObj.Call("changeAdsPos", new object[] { p_pos });
            }
        }
    }

    /// <summary>
    /// Sets a logging line to unity sdks
    /// </summary>
    public static void Log(UnityEngine.Object p_object, object p_content)
    {
        // Output is the object's ToString in brackets, followed directly by the content with no
        // space between them.
        Debug.Log("[" + p_object + "]" + p_content);
    }

    public class Localization
    {
        /// <summary>
        /// Tables are read by index, and one instance lives as long as the class.
        /// </summary>
        private static EvtarelValuesExt m_values = new EvtarelValuesExt();
        /// <summary>
        /// Cached language code. Null means the next GetValue looks it up again, which is what
        /// ResetLocale forces.
        /// </summary>
        private static string m_localeISO = null;

        public static void ResetLocale()
        {
            m_localeISO = null;
        }
		
        private static string GetLocale()
        {
            // Called only through the cache in GetValue, so the Java calls run once per
            // ResetLocale.
            if(Application.isEditor)
            {
                return "en";
            }
                
            String s = null;
            using (var actClass = new AndroidJavaClass("java.util.Locale"))
            {
                using (var actObject = actClass.CallStatic<AndroidJavaObject> ("getDefault"))
                {
                    s = actObject.Call<string>("getLanguage");
                    // Only mainland China has its own table; other Chinese locales read "zh".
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
            return s;
        }

        /// <summary>
        /// Returns entry p_id of the chosen table when that table is long enough. Otherwise it
        /// returns the same entry from the first table, in a fixed order starting with English,
        /// that has it, and null when none does. Example: if fr holds 50 entries, p_id is 60 and en
        /// holds 91, a French device gets en[60]. A negative p_id passes the first test, the index
        /// then throws, and GetValue turns that into null.
        /// </summary>
        private static object CheckIfLocalExists(object[] p_objs, int p_id)
        {
            if(p_objs.Length > p_id)
            {
                return p_objs[p_id];
            }

            if(m_values.en.Length > p_id)
            {
                return m_values.en[p_id];
            }
			
            if(m_values.ja.Length > p_id)
            {
                return m_values.ja[p_id];
            }
			
            if(m_values.zh.Length > p_id)
            {
                return m_values.zh[p_id];
            }
			
            if(m_values.zh_CN.Length > p_id)
            {
                return m_values.zh_CN[p_id];
            }
			
            if(m_values.cs.Length > p_id)
            {
                return m_values.cs[p_id];
            }
			
            if(m_values.da.Length > p_id)
            {
                return m_values.da[p_id];
            }
			
            if(m_values.nl.Length > p_id)
            {
                return m_values.nl[p_id];
            }
			
            if(m_values.fi.Length > p_id)
            {
                return m_values.fi[p_id];
            }
			
            if(m_values.fr.Length > p_id)
            {
                return m_values.fr[p_id];
            }
			
            if(m_values.de.Length > p_id)
            {
                return m_values.de[p_id];
            }
			
            if(m_values.el.Length > p_id)
            {
                return m_values.el[p_id];
            }
			
            if(m_values.he.Length > p_id)
            {
                return m_values.he[p_id];
            }
			
            if(m_values.hi.Length > p_id)
            {
                return m_values.hi[p_id];
            }
			
            if(m_values.it.Length > p_id)
            {
                return m_values.it[p_id];
            }
			
            if(m_values.ko.Length > p_id)
            {
                return m_values.ko[p_id];
            }
			
            if(m_values.nb.Length > p_id)
            {
                return m_values.nb[p_id];
            }
			
            if(m_values.pl.Length > p_id)
            {
                return m_values.pl[p_id];
            }
			
            if(m_values.pt.Length > p_id)
            {
                return m_values.pt[p_id];
            }
			
            if(m_values.ru.Length > p_id)
            {
                return m_values.ru[p_id];
            }
			
            if(m_values.es.Length > p_id)
            {
                return m_values.es[p_id];
            }
			
            if(m_values.sv.Length > p_id)
            {
                return m_values.sv[p_id];
            }
			
            if(m_values.tr.Length > p_id)
            {
                return m_values.tr[p_id];
            }
			
            if(m_values.tl.Length > p_id)
            {
                return m_values.tl[p_id];
            }

            return null;
        }
		
        public static object GetValue(object p_id)
        {
            // p_id must box an int. This unboxing cast sits before the try, so any other type
            // throws to the caller.
            int id = (int) p_id;
            try
            {
                // The locale is assigned only after GetLocale returns. If GetLocale throws, the
                // cache stays null, this call returns null, and the next call tries again.
                switch(m_localeISO ?? (m_localeISO = GetLocale()))
                {
                    case "zh":
                        return CheckIfLocalExists(m_values.zh, id);
                    case "zh_CN":
                        return CheckIfLocalExists(m_values.zh_CN, id);
                    case "cs":
                        return CheckIfLocalExists(m_values.cs, id);
                    case "da":
                        return CheckIfLocalExists(m_values.da, id);
                    case "nl":
                        return CheckIfLocalExists(m_values.nl, id);
                    case "en":
                        return CheckIfLocalExists(m_values.en, id);
                    case "fi":
                        return CheckIfLocalExists(m_values.fi, id);
                    case "fr":
                        return CheckIfLocalExists(m_values.fr, id);
                    case "de":
                        return CheckIfLocalExists(m_values.de, id);
                    case "el":
                        return CheckIfLocalExists(m_values.el, id);
                    case "he":
                        return CheckIfLocalExists(m_values.he, id);
                    case "hi":
                        return CheckIfLocalExists(m_values.hi, id);
                    case "it":
                        return CheckIfLocalExists(m_values.it, id);
                    case "ja":
                        return CheckIfLocalExists(m_values.ja, id);
                    case "ko":
                        return CheckIfLocalExists(m_values.ko, id);
                    case "nb":
                        return CheckIfLocalExists(m_values.nb, id);
                    case "pl":
                        return CheckIfLocalExists(m_values.pl, id);
                    case "pt":
                        return CheckIfLocalExists(m_values.pt, id);
                    case "ru":
                        return CheckIfLocalExists(m_values.ru, id);
                    case "es":
                        return CheckIfLocalExists(m_values.es, id);
                    case "sv":
                        return CheckIfLocalExists(m_values.sv, id);
                    case "tr":
                        return CheckIfLocalExists(m_values.tr, id);
                    case "tl":
                        return CheckIfLocalExists(m_values.tl, id);
                    // Any code without a case, such as "sw", reads the English table, with the
                    // same fallback chain.
                    default:
                        return CheckIfLocalExists(m_values.en, id);
                }
            }
            catch(Exception)
            {
                return null;
            }
        }
    }
	
    /// <summary>
    /// Static store of running and finished requests keyed by a caller-chosen id. EvtarelCallWebExt
    /// fills it and GetWebRequestValue drains it.
    /// </summary>
    public class WebRequests
    {
        private static Dictionary<uint, WWW> m_webRequestDictionary = new Dictionary<uint, WWW>();

        public static void AddValueToWebRequestDictionary(uint p_requestId, WWW p_www)
        {
            // Indexer assignment, so a repeated id replaces the earlier request instead of
            // throwing.
            m_webRequestDictionary[p_requestId] = p_www;
        }

        /// <summary>
        /// Returns the live dictionary, not a copy. EvtarelCallWebExt iterates it every frame to
        /// decide whether it may start.
        /// </summary>
        public static Dictionary<uint, WWW> GetWebRequests()
        {
            return m_webRequestDictionary;
        }

        /// <summary>
        /// Poll each frame. The result is null while the id is missing, holds no request or is
        /// still running, and also when the request failed, in which case the error is logged. A
        /// done entry is removed before returning, so the text is handed out once and a second call
        /// gets null.
        /// </summary>
        public static string GetWebRequestValue(uint p_webRequestId)
        {
            if (!m_webRequestDictionary.ContainsKey(p_webRequestId))
                return null;

            if (m_webRequestDictionary[p_webRequestId] == null)
                return null;

            WWW www = m_webRequestDictionary[p_webRequestId];

            if (www.isDone)
            {
                m_webRequestDictionary.Remove(p_webRequestId);
                if (www.error != null)
                {
                    Debug.Log("ERROR: " + www.error);
                    return null;
                }
                else
                {
                    return www.text;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Queues a POST of the given values under p_requestId, each sent as text in fields p0, p1
        /// and so on, with their count in num. Example: UploadScore(7, 3, 120, "bob") sends id=3,
        /// num=2, p0=120, p1=bob, and GetWebRequestValue(7) later yields the reply. Camera.main
        /// must exist, because the request component is attached to its object.
        /// </summary>
        public static void UploadScore(uint p_requestId, uint p_leaderBoardId, params object[] p_params)
        {
            EvtarelCallWebExt evtarelCallWebController = Camera.main.gameObject.AddComponent(typeof(EvtarelCallWebExt)) as EvtarelCallWebExt;

            evtarelCallWebController.url = "http://services.example/unity3d/debug/leaderboards/upload.php";
            evtarelCallWebController.wwwForm = new WWWForm();
            evtarelCallWebController.wwwForm.AddField("id", "" + p_leaderBoardId);
            // Every request built in this class sends the device's unique identifier as phoneid.
            evtarelCallWebController.wwwForm.AddField("phoneid", SystemInfo.deviceUniqueIdentifier);
            evtarelCallWebController.wwwForm.AddField("num", p_params.Length);

            for (int i = 0; i < p_params.Length; i++)
            {
                evtarelCallWebController.wwwForm.AddField("p" + i, "" + p_params[i]);
            }

            evtarelCallWebController.CallWeb(p_requestId);
        }

        /// <summary>
        /// Asks for rows p_start to p_end of the leaderboard, sorted by column "p" plus p_orderBy
        /// in ASC or DESC order, and sends the wanted column indexes as p0, p1 and so on. Example:
        /// p_orderBy 2, p_isAscending false and p_paramsIdx {0, 2} give orderby=p2, ascdesc=DESC,
        /// num=2, p0=0, p1=2.
        /// </summary>
        public static void DownloadScore(uint p_requestId, uint p_leaderBoardId, uint p_orderBy, bool p_isAscending, uint p_start, uint p_end, params uint[] p_paramsIdx)
        {
            EvtarelCallWebExt evtarelCallWebController = Camera.main.gameObject.AddComponent(typeof(EvtarelCallWebExt)) as EvtarelCallWebExt;

            evtarelCallWebController.url = "http://services.example/unity3d/debug/leaderboards/download.php";
            evtarelCallWebController.wwwForm = new WWWForm();
            evtarelCallWebController.wwwForm.AddField("id", "" + p_leaderBoardId);
            evtarelCallWebController.wwwForm.AddField("phoneid", SystemInfo.deviceUniqueIdentifier);
            evtarelCallWebController.wwwForm.AddField("start", "" + p_start);
            evtarelCallWebController.wwwForm.AddField("end", "" + p_end);
            evtarelCallWebController.wwwForm.AddField("num", p_paramsIdx.Length);
            evtarelCallWebController.wwwForm.AddField("orderby", "p" + p_orderBy);
            evtarelCallWebController.wwwForm.AddField("ascdesc", p_isAscending ? "ASC" : "DESC");

            for (int i = 0; i < p_paramsIdx.Length; i++)
            {
                evtarelCallWebController.wwwForm.AddField("p" + i, "" + p_paramsIdx[i]);
            }

            evtarelCallWebController.CallWeb(p_requestId);
        }

        /// <summary>
        /// This overload and those below fill missing arguments with order column 0, descending
        /// order and the range 0 to 10.
        /// </summary>
        public static void DownloadScore(uint p_requestId, uint p_leaderBoardId, params uint[] p_paramsIdx)
        {
            DownloadScore(p_requestId, p_leaderBoardId, 0, false, 0, 10, p_paramsIdx);
        }

        public static void DownloadScore(uint p_requestId, uint p_leaderBoardId, uint p_orderBy, params uint[] p_paramsIdx)
        {
            DownloadScore(p_requestId, p_leaderBoardId, p_orderBy, false, 0, 10, p_paramsIdx);
        }

        public static void DownloadScore(uint p_requestId, uint p_leaderBoardId, bool p_isAscending, params uint[] p_paramsIdx)
        {
            DownloadScore(p_requestId, p_leaderBoardId, 0, p_isAscending, 0, 10, p_paramsIdx);
        }

        public static void DownloadScore(uint p_requestId, uint p_leaderBoardId, uint p_orderBy,bool p_isAscending, params uint[] p_paramsIdx)
        {
            DownloadScore(p_requestId, p_leaderBoardId, p_orderBy, p_isAscending, 0, 10, p_paramsIdx);
        }

        public static void DownloadScore(uint p_requestId, uint p_leaderBoardId, uint p_start, uint p_end, params uint[] p_paramsIdx)
        {
            DownloadScore(p_requestId, p_leaderBoardId, 0, false, p_start, p_end, p_paramsIdx);
        }

        /// <summary>
        /// Sends a quantity of one good for the given storage. The three-argument overload below
        /// sends qty 1.
        /// </summary>
        public static void SaveVirtualGoods(uint p_requestId, uint p_virtualStorageId, uint p_virtualGoodId, uint p_qty)
        {
            EvtarelCallWebExt evtarelCallWebController = Camera.main.gameObject.AddComponent(typeof(EvtarelCallWebExt)) as EvtarelCallWebExt;

            evtarelCallWebController.url = "http://services.example/unity3d/debug/virtualgoods/upload.php";
            evtarelCallWebController.wwwForm = new WWWForm();
            evtarelCallWebController.wwwForm.AddField("sid", "" + p_virtualStorageId);
            evtarelCallWebController.wwwForm.AddField("phoneid", SystemInfo.deviceUniqueIdentifier);
            evtarelCallWebController.wwwForm.AddField("vid", "" + p_virtualGoodId);
            evtarelCallWebController.wwwForm.AddField("qty", "" + p_qty);

            evtarelCallWebController.CallWeb(p_requestId);
        }

        public static void SaveVirtualGoods(uint p_requestId, uint p_virtualStorageId, uint p_virtualGoodId)
        {
            SaveVirtualGoods(p_requestId, p_virtualStorageId, p_virtualGoodId, 1);
        }

        /// <summary>
        /// Requests the goods stored under p_virtualStorageId for this device. The reply is read
        /// with GetWebRequestValue(p_requestId).
        /// </summary>
        public static void GetVirtualGoods(uint p_requestId, uint p_virtualStorageId)
        {
            EvtarelCallWebExt evtarelCallWebController = Camera.main.gameObject.AddComponent(typeof(EvtarelCallWebExt)) as EvtarelCallWebExt;

            evtarelCallWebController.url = "http://services.example/unity3d/debug/virtualgoods/download.php";
            evtarelCallWebController.wwwForm = new WWWForm();
            evtarelCallWebController.wwwForm.AddField("sid", "" + p_virtualStorageId);
            evtarelCallWebController.wwwForm.AddField("phoneid", SystemInfo.deviceUniqueIdentifier);

            evtarelCallWebController.CallWeb(p_requestId);
        }
    }

    /// <summary>
    /// The static scroll and swipe fields are shared between ChallengeFriendsUI and SwipeGUIUpdate,
    /// so both act on one scroll position.
    /// </summary>
    public class Social
    {
        private static Vector2 m_scrollViewPos = new Vector2();
        private static Vector2 m_startPos = new Vector2();
        private static Texture2D m_defaultImage = null;
        private static float m_startTime = 0;
        /// <summary>
        /// Swipe measurements from the last finished touch. SwipeGUIUpdate wears m_swipeDist down
        /// to keep scrolling after release.
        /// </summary>
        private static float m_swipeTime = 0;
        private static float m_swipeDist = 0;
        private static float m_swipeDirection = 0;

        /// <summary>
        /// Opens the Facebook feed dialog in the system browser with every value percent-escaped.
        /// Uri.EscapeDataString throws on null, so all seven strings must be non-null.
        /// </summary>
        public static void ShareFacebook(string p_name, string p_link, string p_caption, string p_description, string p_pictureurl, string p_facebookId, string p_redirect)
        {
            string apiurl = "http://www.facebook.com/dialog/feed?";
			
            apiurl = apiurl + "app_id=" + Uri.EscapeDataString(p_facebookId) + "&";
            apiurl = apiurl + "link=" + Uri.EscapeDataString(p_link) + "&";
            apiurl = apiurl + "picture=" + Uri.EscapeDataString(p_pictureurl) + "&";
            apiurl = apiurl + "name=" + Uri.EscapeDataString(p_name) + "&";
            apiurl = apiurl + "caption=" + Uri.EscapeDataString(p_caption) + "&";
            apiurl = apiurl + "description=" + Uri.EscapeDataString(p_description) + "&";
            apiurl = apiurl + "redirect_uri=" + Uri.EscapeDataString(p_redirect);
			
            Application.OpenURL(apiurl);
        }

        /// <summary>
        /// Opens the OAuth dialog with a fixed redirect to the game's services. client_id goes in
        /// unescaped, and state joins the device id, app id and Facebook id with ';' so all three
        /// return to the redirect page as one value.
        /// </summary>
        public static void LoginFacebook(uint p_appid, string p_facebookId, string p_facebookSecret)
        {
            string apiurl = "http://www.facebook.com/dialog/oauth/?";

            apiurl = apiurl + "client_id=" + p_facebookId;
            apiurl += "&redirect_uri=http://services.example/social/facebook/fallback.php";
            // The app secret stays on the device: the services look it up by the app id in the state.
            apiurl = apiurl + "&state=" + SystemInfo.deviceUniqueIdentifier + ";" + p_appid + ";" + p_facebookId;

            Application.OpenURL(apiurl);
        }

        /// <summary>
        /// Follows the same queued-request pattern as WebRequests: the reply for this app id and
        /// p_data arrives under p_requestId.
        /// </summary>
        public static void GetActiveFriendsRequest(uint p_requestId, uint p_appId, string p_data)
        {
            EvtarelCallWebExt evtarelCallWebController = Camera.main.gameObject.AddComponent(typeof(EvtarelCallWebExt)) as EvtarelCallWebExt;

            evtarelCallWebController.url = "http://services.example/social/facebook/getactivefriends.php";
            evtarelCallWebController.wwwForm = new WWWForm();
            evtarelCallWebController.wwwForm.AddField("appid", "" + p_appId);
            evtarelCallWebController.wwwForm.AddField("phoneid", SystemInfo.deviceUniqueIdentifier);
            evtarelCallWebController.wwwForm.AddField("data", p_data);

            evtarelCallWebController.CallWeb(p_requestId);
        }

        /// <summary>
        /// The reply arrives under p_requestId and is read with GetWebRequestValue.
        /// </summary>
        public static void CheckAuthenticationRequest(uint p_requestId, uint p_appId)
        {
            EvtarelCallWebExt evtarelCallWebController = Camera.main.gameObject.AddComponent(typeof(EvtarelCallWebExt)) as EvtarelCallWebExt;

            evtarelCallWebController.url = "http://services.example/social/facebook/getauthentication.php";
            evtarelCallWebController.wwwForm = new WWWForm();
            evtarelCallWebController.wwwForm.AddField("appid", "" + p_appId);
            evtarelCallWebController.wwwForm.AddField("phoneid", SystemInfo.deviceUniqueIdentifier);

            evtarelCallWebController.CallWeb(p_requestId);
        }

        public static void GetAllFacebookFriendsIdsRequest(uint p_requestId, uint p_appId)
        {
            EvtarelCallWebExt evtarelCallWebController = Camera.main.gameObject.AddComponent(typeof(EvtarelCallWebExt)) as EvtarelCallWebExt;

            evtarelCallWebController.url = "http://services.example/social/facebook/getfriends.php";
            evtarelCallWebController.wwwForm = new WWWForm();
            evtarelCallWebController.wwwForm.AddField("appid", "" + p_appId);
            evtarelCallWebController.wwwForm.AddField("phoneid", SystemInfo.deviceUniqueIdentifier);

            evtarelCallWebController.CallWeb(p_requestId);
        }

        public static void InitSocialFriendsCore()
        {
            // Each call adds one more such component to the main camera's object.
            Camera.main.gameObject.AddComponent(typeof(EvtarelFacebookFriendsCoreExt));
        }

        /// <summary>
        /// Immediate-mode list, so call it from OnGUI every frame. It draws at most 15 friends and
        /// returns the index of the row whose Play button was pressed this frame, or -1 otherwise.
        /// A null list returns -1 before any layout group opens. Example: on an 800-pixel-wide
        /// screen the area is 600 wide and starts at x 150.
        /// </summary>
        public static int ChallengeFriendsUI(uint p_appId, List<FaceBookData> p_facebookData)
        {
            if(p_facebookData == null)
                return -1;

            float width = Screen.width * .75f;
            GUILayout.BeginArea(new Rect(width * 0.25f, 50,width, Screen.height - 50));
            m_scrollViewPos = GUILayout.BeginScrollView(m_scrollViewPos);
			
            m_defaultImage = m_defaultImage ?? (Resources.Load("textures/lighter") as Texture2D);
			
            for (int i = 0; i < p_facebookData.Count && i < 15; i++)
            {
                GUILayout.BeginHorizontal();
                GUILayout.Label("WINS: " + i);
                GUILayout.BeginVertical();
                GUILayout.Label(p_facebookData[i].fbpicture);
                GUILayout.Label("NAME: " +p_facebookData[i].fbname);
                GUILayout.EndVertical();
                if(GUILayout.Button("Play"))
                {
                    // The three open layout groups must be closed before the early return, or
                    // GUILayout's begin and end calls would be unbalanced for this frame.
                    GUILayout.EndHorizontal();
                    GUILayout.EndScrollView();
                    GUILayout.EndArea();
                    return i;
                }
                GUILayout.EndHorizontal();
            }
			
            if(GUILayout.Button("Challenge Facebook Friends"))
            {
                // Sends the app id in the query string and stores the reply under request id 0, so
                // GetWebRequestValue(0) reads it. Any other request using id 0 shares that slot.
                EvtarelCallWebExt callWebController = Camera.main.gameObject.AddComponent(typeof(EvtarelCallWebExt)) as EvtarelCallWebExt;

                callWebController.url = "http://services.example/social/facebook/getfriends.php?appId=" + p_appId;
                callWebController.wwwForm = new WWWForm();
				callWebController.wwwForm.AddField("tmp", 0);
                callWebController.CallWeb(0);
            }
			
            if(GUILayout.Button("Challenge Twitter Followers"))
            {
				
            }
			
            GUILayout.Space(50);
            GUILayout.EndScrollView();
            GUILayout.EndArea();
            return -1;
        }

        /// <summary>
        /// Call once per frame. The first touch drags m_scrollViewPos directly, and a release after
        /// more than 0.05 s and 80 pixels keeps scrolling in the sign of its vertical travel.
        /// </summary>
        public static void SwipeGUIUpdate()
        {
            // process touch
            if (Input.touchCount > 0)
            {
                Touch touch = Input.touches[0];

                m_scrollViewPos.y += touch.deltaPosition.y;

                if (touch.phase == TouchPhase.Began)
                {
                    m_startPos = touch.position;
                    m_startTime = Time.time;
                }
                else if (touch.phase == TouchPhase.Ended)
                {
                    m_swipeTime = Time.time - m_startTime;
                    m_swipeDist = (touch.position - m_startPos).magnitude;

                    if (m_swipeTime > 0.05f && m_swipeDist > 80)
                    {
                        m_swipeDirection = Mathf.Sign(touch.position.y - m_startPos.y);
                    }
                }
            }

            // continue to scroll when mouse (or finger) is up
            if (m_swipeTime > 0.05f && m_swipeDist > 80)
            {
                // Each frame m_swipeDist drops by 5 and the list moves by dist / time * direction
                // * 0.005 until dist reaches 80. Example: 200 pixels in 0.5 s with direction +1
                // gives a first step of 195 / 0.5 * 0.005 = 1.95, then 1.9, and so on for 24
                // frames.
                if (m_swipeDist / m_swipeTime * 0.005f >= 0)
                {
                    m_swipeDist = m_swipeDist - 5f;
                    m_scrollViewPos.y += m_swipeDist / m_swipeTime * m_swipeDirection * 0.005f;
                }
            }
        }

        public static void ShareTwitter(string p_msg)
        {
            // Opens the game's services page with the escaped message in msg. p_msg must be
            // non-null for EscapeDataString.
            string apiurl = "http://services.example/social/twitter/index.php?";
			
            apiurl = apiurl + "msg=" + Uri.EscapeDataString(p_msg);
			
            Application.OpenURL(apiurl);
        }
    }
}
