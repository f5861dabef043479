/*
 * Builds the main-menu scene in stages while a full-screen tutorial image covers it. Start picks
 * the tutorial, spawns the loading prefab and begins a chain of coroutines. Each coroutine
 * instantiates one prefab from Resources, places it, yields and then starts the next: background
 * layers 1 to 3, camera, enemies, bear and ninja. The last step waits one second, destroys the
 * loading object and this builder's own object, and clears m_isLoading, which OnGUI checks before
 * drawing.
 */
using UnityEngine;
using System.Collections;

public class MenuBuilderScript : MonoBehaviour
{

    #region IMPLEMENTATION

    // VARIABLES
    bool m_isLoading;
    float m_finalCheck;
    Texture2D m_tutorial00;
    /// <summary>
    /// TutorialRandom sets exactly one of these flags, and OnGUI draws m_tutorial00 under whichever
    /// one is set.
    /// </summary>
    bool m_isTutorial00, m_isTutorial01, m_isTutorial02, m_isTutorial03, m_isTutorial04;
    Rect m_bgRect = new Rect();
    GameObject m_loadingGo;

    void Start()
    {
        // INITIALIZATIONS
        m_finalCheck = 0.0f;
        m_isLoading = true;
        m_isTutorial00 = false;
        m_isTutorial01 = false;
        m_isTutorial02 = false;
        m_isTutorial03 = false;
        m_isTutorial04 = false;
        // The rect is sized from the screen only here, so the tutorial covers the screen at the
        // size it had when Start ran.
        m_bgRect = new Rect(0, 0, Screen.width, Screen.height);
        TutorialRandom();
        // Kept so the last coroutine can destroy it when loading ends.
        m_loadingGo = Object.Instantiate(Resources.Load("prefabs/loading/LoadingPrefab")) as GameObject;
        StartCoroutine(LoadLayer1Bg());
        EvtarelExt.Ads.ChangeAdsPos(80);
    }

    IEnumerator LoadLayer1Bg()
    {
        // Layer 1 sits at depth 1.0 and layer 2 at 1.1, so with the same 180 degree turn and scale
        // the second layer lies just farther from the camera at the origin.
        GameObject go = Instantiate(Resources.Load("prefabs/mainmenu/Layer1BgPrefab")) as GameObject;
        go.transform.position = new Vector3(0.0f, 0.0f, 1.0f);
        go.transform.eulerAngles = new Vector3(0.0f, 180.0f, 0.0f);
        go.transform.localScale = new Vector3(3.7f, 2.0f, 0.001f);
        // Yielding a GameObject, which is not a yield instruction, resumes the coroutine on the
        // next frame, so each prefab is instantiated in its own frame before the next stage
        // starts.
        yield return go;
        StartCoroutine(LoadLayer2Bg());
    }

    IEnumerator LoadLayer2Bg()
    {
        GameObject go = Instantiate(Resources.Load("prefabs/mainmenu/Layer2BgPrefab")) as GameObject;
        go.transform.position = new Vector3(0.0f, 0.0f, 1.1f);
        go.transform.eulerAngles = new Vector3(0.0f, 180.0f, 0.0f);
        go.transform.localScale = new Vector3(3.7f, 2.0f, 0.001f);
        yield return go;
        StartCoroutine(LoadLayer3Bg());
    }

    IEnumerator LoadLayer3Bg()
    {
        GameObject go = Instantiate(Resources.Load("prefabs/mainmenu/Layer3BgPrefab")) as GameObject;
        go.transform.position = new Vector3(0.0f, 0.1980338f, 2.291051f);
        go.transform.eulerAngles = new Vector3(0.0f, 180.0f, 0.0f);
        go.transform.localScale = new Vector3(3.7f, 2.0f, 0.001f);
        yield return go;
        StartCoroutine(LoadCamera());
    }

    IEnumerator LoadCamera()
    {
        // With no rotation at the origin, the camera looks along +z toward the layers and figures
        // placed at positive depths.
        GameObject go = Instantiate(Resources.Load("prefabs/mainmenu/MainMenuCameraPrefab")) as GameObject;
        go.transform.position = Vector3.zero;
        go.transform.eulerAngles = Vector3.zero;
        go.transform.localScale = Vector3.one;
        yield return go;
        StartCoroutine(LoadNomnom());
    }

    IEnumerator LoadNomnom()
    {
        // Random.Range with int arguments excludes the upper bound, so r is 0 to 3 and picks one
        // of four enemy layouts: 3, 2, 4 or no enemies for cases 0, 1, 2 and 3.
        int r = Random.Range(0, 4);
        GameObject go = null;

        switch (r)
        {
            case 0:
                // go is reassigned for each spawn, so only the last instance is held; earlier ones
                // stay in the scene without a reference here.
                go = Instantiate(Resources.Load("prefabs/mainmenu/MenuEnemyPrefab")) as GameObject;
                go.transform.position = new Vector3(-0.5191639f, -0.27f, 1.782915f);
                go.transform.eulerAngles = new Vector3(0.0f, 194.8887f, 0.0f);
                go.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
                // A random pause of 0 to 0.5 seconds between spawns staggers when each enemy
                // appears.
                yield return new WaitForSeconds(Random.Range(0.0f, 0.5f));

                go = Instantiate(Resources.Load("prefabs/mainmenu/MenuEnemyPrefab")) as GameObject;
                go.transform.position = new Vector3(-0.2758163f, -0.27f, 1.718216f);
                go.transform.eulerAngles = new Vector3(0.0f, 194.8887f, 0.0f);
                go.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
                yield return new WaitForSeconds(Random.Range(0.0f, 0.5f));

                go = Instantiate(Resources.Load("prefabs/mainmenu/MenuEnemyPrefab")) as GameObject;
                go.transform.position = new Vector3(-0.7928631f, -0.27f, 1.855683f);
                go.transform.eulerAngles = new Vector3(0.0f, 194.8887f, 0.0f);
                go.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
                break;
            case 1:
                go = Instantiate(Resources.Load("prefabs/mainmenu/MenuEnemyPrefab")) as GameObject;
                go.transform.position = new Vector3(-1.977253f, -0.106489f, 1.6f);
                go.transform.eulerAngles = new Vector3(0.0f, 180.0f, 57.42082f);
                go.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
                yield return new WaitForSeconds(Random.Range(0.0f, 0.5f));

                go = Instantiate(Resources.Load("prefabs/mainmenu/MenuEnemyPrefab")) as GameObject;
                go.transform.position = new Vector3(1.2f, -0.36f, 1.048599f);
                go.transform.eulerAngles = new Vector3(0.0f, 180.0f, 0.0f);
                go.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
                break;
            case 2:
                go = Instantiate(Resources.Load("prefabs/mainmenu/MenuEnemyPrefab")) as GameObject;
                go.transform.position = new Vector3(-0.93f, -0.28f, 1.983971f);
                go.transform.eulerAngles = new Vector3(0.0f, 180.0f, 0.0f);
                go.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
                yield return new WaitForSeconds(Random.Range(0.0f, 0.5f));

                go = Instantiate(Resources.Load("prefabs/mainmenu/MenuEnemyPrefab")) as GameObject;
                go.transform.position = new Vector3(-1.173871f, -0.29f, 1.96832f);
                go.transform.eulerAngles = new Vector3(0.0f, 160.0f, 355.5825f);
                go.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
                yield return new WaitForSeconds(Random.Range(0f, 0.5f));

                go = Instantiate(Resources.Load("prefabs/mainmenu/MenuEnemyPrefab")) as GameObject;
                go.transform.position = new Vector3(1.07f, 0.28f, 1.08f);
                go.transform.eulerAngles = new Vector3(345.2066f, 262.031f, 11.10868f);
                go.transform.localScale = new Vector3(0.17f, 0.17f, 0.17f);
                yield return new WaitForSeconds(Random.Range(0f, 0.5f));

                go = Instantiate(Resources.Load("prefabs/mainmenu/MenuEnemyPrefab")) as GameObject;
                go.transform.position = new Vector3(0.4547188f, -0.3f, 2.029654f);
                go.transform.eulerAngles = new Vector3(342.3856f, 106.1332f, 355.5825f);
                go.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
                break;
            case 3:
                // No enemies are spawned, so go stays null; yielding null also waits one frame
                // before the bear loads.
                break;
        }

        yield return go;
        StartCoroutine(LoadBear());
    }

    IEnumerator LoadBear()
    {
        GameObject go = Instantiate(Resources.Load("prefabs/mainmenu/MenuBearPrefab")) as GameObject;
        go.transform.position = new Vector3(-0.43f, -0.26f, 1.0f);
        go.transform.eulerAngles = new Vector3(18.2f, 176.0f, 0.0f);
        go.transform.localScale = new Vector3(0.6f, 0.5f, 0.6f);
        yield return go;
        StartCoroutine(LoadNinjaWizard());
    }

    IEnumerator LoadNinjaWizard()
    {
        GameObject go = Instantiate(Resources.Load("prefabs/mainmenu/MenuNinjaPrefab")) as GameObject;
        go.transform.position = new Vector3(0.8f, -0.15f, 1.396124f);
        go.transform.eulerAngles = new Vector3(0.0f, 200.0f, 0.0f);
        go.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
        yield return go;
        // Keeps the fully built menu under the tutorial for one more second before it is revealed.
        yield return new WaitForSeconds(1.0f);
        Object.Destroy(m_loadingGo);
        // Destroying the builder's object ends its OnGUI drawing, and with it the tutorial
        // overlay; Unity destroys it at the end of the frame, so the next line still runs.
        Object.Destroy(gameObject);
        m_isLoading = false;
    }

    void TutorialRandom()
    {
        // The range is 0 to 4, so each value matches a case; case n loads the texture numbered n +
        // 1, e.g. 2 loads tutorial03.
        int rand = Random.Range(0, 5);

        switch (rand)
        {
            case 0:
                m_tutorial00 = Resources.Load("textures/ui/imgs/tutorial01") as Texture2D;
                m_isTutorial00 = true;
                break;
            case 1:
                m_tutorial00 = Resources.Load("textures/ui/imgs/tutorial02") as Texture2D;
                m_isTutorial01 = true;
                break;
            case 2:
                m_tutorial00 = Resources.Load("textures/ui/imgs/tutorial03") as Texture2D;
                m_isTutorial02 = true;
                break;
            case 3:
                m_tutorial00 = Resources.Load("textures/ui/imgs/tutorial04") as Texture2D;
                m_isTutorial03 = true;
                break;
            case 4:
                m_tutorial00 = Resources.Load("textures/ui/imgs/tutorial05") as Texture2D;
                m_isTutorial04 = true;
                break;
            default:
                break;
        }
    }

    void OnGUI()
    {
        // Once loading ends nothing is drawn, so the menu is no longer covered.
        if (!m_isLoading)
            return;

        // Every branch draws the same m_tutorial00 texture; the flags only record that one was
        // chosen.
        if (m_isTutorial00)
        {
            GUI.DrawTexture(m_bgRect, m_tutorial00);
        }
        else if (m_isTutorial01)
        {
            GUI.DrawTexture(m_bgRect, m_tutorial00);
        }
        else if (m_isTutorial02)
        {
            GUI.DrawTexture(m_bgRect, m_tutorial00);
        }
        else if (m_isTutorial03)
        {
            GUI.DrawTexture(m_bgRect, m_tutorial00);
        }
        else if (m_isTutorial04)
        {
            GUI.DrawTexture(m_bgRect, m_tutorial00);
        }
    }

    #endregion // IMPLEMENTATION
}
