/*
 * Runs the app's screen state from the static menuInt. Whenever Update sees menuInt differ from
 * smalMenuInt, it starts the loading coroutine, which after a short delay removes and spawns the
 * prefabs for that screen and shows or hides the Android banner. Update also sets the time scale
 * for slow motion on screen 3 and maps Escape to a different back action for each screen, the
 * settings panel, the info view and the exit dialog. Kupljena and Ponistena write purchase flags
 * to PlayerPrefs, and together with detectSwipe and _buysetup these flags decide whether ads are
 * requested. Several static fields here (menuInt, revoBool, gunNum, mirror, slowmo, ammo) are read
 * or written by the other scripts.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System.Collections;
using UnityEngine.UI;
using Stores;

public class _gameControl : MonoBehaviour
{
    /// <summary>
    /// Set by loading for each screen (true on 0 and 1, false on 2) and read by the banner
    /// coroutine to choose between showing and hiding the banner.
    /// </summary>
    bool bannerBool;

    /// <summary>
    /// Drawn once in Start with Random.Range(1,6), so it lies between 1 and 5.
    /// </summary>
    public static int BulletNum;

    /// <summary>
    /// Kept between 1 and elements by _gunMenu; loading case 1 looks up the clone named by this
    /// number.
    /// </summary>
    public static int gunNum;

    /// <summary>
    /// Every case of loading sets this to true after the screen's content is placed; nothing in
    /// this class sets it back to false.
    /// </summary>
    public static bool load;//true onda se ucitava gunmodel

    /// <summary>
    /// Also takes 3, the only screen where slow motion applies; any write to it from another script
    /// triggers loading on the next Update.
    /// </summary>
    public static int menuInt;//0- meni 1- izbor oruzja 2-oruzje 

    /// <summary>
    /// Holds the last menuInt that loading was started for. Both start at 0, so Update does not
    /// start loading on the first frame; Start does that instead.
    /// </summary>
    public int smalMenuInt;
    
    public static bool runonce = true;

    /// <summary>
    /// When true on screen 1, loading sends the app straight back to screen 0; _startMenu and
    /// loading case 0 set it back to false.
    /// </summary>
    public static bool revoBool;
    public static bool slowmo;
    public static bool ammo;
    public static bool flash;
    public static bool vibrate;
    public static bool mirror;
    public static bool rafal;
    /// <summary>
    /// Limits the "reklama" request on entering screen 2 to once after each Start.
    /// </summary>
    bool advOnStart;
    /// <summary>
    /// Flipped by WaitForBool 0.05 s after the exit panel is opened or closed, so Escape on screen
    /// 0 alternates between opening the panel and RemoveExitPanel.
    /// </summary>
    bool dialogOn;
    int rand;
    bool nijeKupljena;
    public GameObject panelExit;
    public GameObject moreGamesPanel;

    /// <summary>
    /// Name of the last weapon spawned on screen 2, including Unity's "(Clone)" suffix; sent to the
    /// Android activity.
    /// </summary>
    public static string stat;


    /// <summary>
    /// Records a purchase: sets the static flags that suppress ads, then saves "kupiti" as 0 (pro
    /// is false) and "kupljenaAplikacija" as 1.
    /// </summary>
    public void Kupljena()
    {
        detectSwipe.pro = false;
        _buysetup.isbought = true;
        detectSwipe.pro = false;
        PlayerPrefs.SetInt("kupiti", detectSwipe.pro ? 1 : 0);
        PlayerPrefs.Save();
        Debug.Log("pro = " + detectSwipe.pro);

        detectSwipe.kupljenaApp = true;
        PlayerPrefs.SetInt("kupljenaAplikacija", detectSwipe.kupljenaApp ? 1 : 0);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Deletes the "kupiti" key. On weapon selection (screen 1) it also runs the Canvas back
    /// handler.
    /// </summary>
    public void Ponistena()
    {
        PlayerPrefs.DeleteKey("kupiti");
        PlayerPrefs.Save();
        Debug.Log("kupiti = ");

        if (menuInt == 1)
        {
            GameObject.Find("Canvas").SendMessage("back");
        }
    }

    void OnEnable()
    {
    }

    void Start()
    {

        advOnStart = false;

        // nijeKupljena changes only when the key exists; otherwise it keeps its default false.
        if (PlayerPrefs.HasKey("kupiti"))
        {
            nijeKupljena = PlayerPrefs.GetInt("kupiti") > 0;
        }

        // rand is not assigned in this class, so gunNum starts at 0 here; _gunMenu.Update then
        // wraps any value below 1 to elements.
        gunNum = rand;

        // Update starts loading only when menuInt changes, so the first screen is built from here.
        StartCoroutine("loading");
        BulletNum = UnityEngine.Random.Range(1,6);


        //inicijaliz
        Mirror.Ogled = false;
        // The reset Ogled value is stored as well, so it is still 0 after a restart.
        PlayerPrefs.SetInt("Ogled", Mirror.Ogled ? 1 : 0);
        PlayerPrefs.Save();
    }

    // Update is called once per frame
    void Update()
    {

        // Slow motion needs three things at once: the option is on, the screen is 3, and the
        // settings panel is closed.
        if (_gameControl.slowmo == true && menuInt ==3 && guicontrol.settingsBool == false)
        {

            Time.timeScale = 0.25f;
            // Physics steps shrink with time: 0.02 × 0.25 = 0.005 s. This keeps the same number of
            // fixed steps per second of game time.
            Time.fixedDeltaTime = 0.02F * Time.timeScale;
        }
        else
        {
            // Both values are rewritten every frame, so a time-scale change made anywhere else
            // lasts at most one frame.
            Time.timeScale = 1;
            Time.fixedDeltaTime = 0.02F * Time.timeScale;
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // While settings are open, Escape only closes settings; no screen logic runs.
            if (guicontrol.settingsBool == false)
            {

                // Screen 2 does not change menuInt here. Once guicontrol.P has reached 4 and no
                // purchase is recorded, an ad is requested and P is set back to 0.
                if (menuInt == 2)
                {
                    GameObject.Find("Canvas").SendMessage("CallIN");//vraca dugme nalevo
                    if (guicontrol.P >= 4)
                    {
                        if (_buysetup.isbought == false)
                        {
                            GameObject.Find("Canvas").SendMessage("reklama");
                            guicontrol.P = 0;
                            Debug.Log("REKLAMA!!!!!!");
                        }
                        else
                        {
                            Debug.Log("KUPLJENA");
                        }
                    }

                }

                // The first Escape on screen 1 closes the more-games panel. A later Escape returns
                // to screen 0, or leaves the info view if it is open, and in both cases removes
                // the weapon and rotating-menu clones.
                if (menuInt == 1)
                {
                    if (moreGamesPanel.activeInHierarchy == true)
                    {
                        moreGamesPanel.SetActive(false);
                        GameObject.Find("Canvas").SendMessage("mGamesBooFALSE");
                        guicontrol.moreGamesActive = false;
                    }
                    else
                    {
                        if (guicontrol.infoOn == false)
                        {
                            // Because menuInt changes here, the check at the end of Update starts
                            // loading, and loading rebuilds the main menu.
                            menuInt = 0;
                        }
                        else
                        {
                            GameObject.Find("Canvas").SendMessage("CallIN");
                        }


                        Destroy(GameObject.Find(swipeX.pozicija + "(Clone)"));//oruzje
                        Destroy(GameObject.Find("MeniRotate(Clone)"));
                    }
                }
                else if (menuInt == 0)
                {
                    if (moreGamesPanel.activeInHierarchy == false)
                    {
                        if (guicontrol.infoOn == false)
                        {
                            // dialogOn is true while the exit panel is up, so a second Escape
                            // closes it.
                            if (dialogOn)
                            {
                                RemoveExitPanel();
                            }
                            else
                            {
                                panelExit.SetActive(true);
                                // The menu clone is removed while the exit panel shows;
                                // RemoveExitPanel creates it again.
                                Destroy(GameObject.Find("Menu(Clone)"));
                                StartCoroutine("WaitForBool");
                            }
                        }
                        else
                        {
                            // Leaving the info view also resets Ogled and saves it, as Start does.
                            GameObject.Find("Canvas").SendMessage("CallIN");//vraca dugme nalevo
                            Mirror.Ogled = false;
                            PlayerPrefs.SetInt("Ogled", Mirror.Ogled ? 1 : 0);
                            PlayerPrefs.Save();
                            guicontrol.infoOn = false;
                        }


                        if (GameObject.Find(swipeX.pozicija + "(Clone)") != null)
                        {
                            Destroy(GameObject.Find(swipeX.pozicija + "(Clone)"));//oruzje
                            Debug.Log(" Destroy (GameObject.Find (swipeX.pozicija + \"(Clone)\") ");
                        }

                    }
                    else
                    {
                        // On screen 0 the more-games panel is closed first, before any exit dialog
                        // can open.
                        moreGamesPanel.SetActive(false);
                        GameObject.Find("Canvas").SendMessage("mGamesBooFALSE");
                        guicontrol.moreGamesActive = false;
                    }
                }

            }
            else {
                guicontrol.settingsBool = false;
                GameObject.Find("Canvas").SendMessage("settingsOff");
            }

        }


        // menuInt is compared against the last value handled, so one change starts exactly one
        // loading run.
        if (smalMenuInt != menuInt)
        {
            smalMenuInt = menuInt;
            StartCoroutine("loading");
        }

    }

    public void ExitGame()
    {
        // Unity ignores Application.Quit in the editor, so there only the log line shows.
        Application.Quit();
        Debug.Log("EXIT");
    }

    /// <summary>
    /// Puts the Menu prefab back under this object if it is missing, hides the exit panel, and
    /// flips dialogOn after the same delay used when the panel opens.
    /// </summary>
    public void RemoveExitPanel()
    {
        if (GameObject.Find("Menu(Clone)") == null)
        {
            GameObject startmeniu = Instantiate(Resources.Load("Menu")) as GameObject;
            startmeniu.transform.parent = transform;
        }

        panelExit.SetActive(false);
        StartCoroutine("WaitForBool");
    }

    IEnumerator WaitForBool()
    {
            // For these 0.05 s dialogOn still holds its old value.
            yield return new WaitForSeconds(0.05f);
            dialogOn = !dialogOn;
    }


    IEnumerator loading()
    {
        // menuInt is read after the 0.212 s wait, so a change made during the wait decides which
        // case runs.
        yield return new WaitForSeconds(0.212f);
        switch (menuInt)
        {
            case 3:
                {
                    load = true;
                    break;
                }
            case 2:
                {
                    bannerBool = false;
                    // The Mirror component on the main camera is turned on only when
                    // guicontrol.camOn is set; case 0 turns it off again.
                    if (guicontrol.camOn == true)
                    {
                        GameObject.Find("Main Camera").GetComponent<Mirror>().enabled = true;
                        Debug.Log("cam true");
                    }

                    load = true;
                    // An ad needs both kupljenaApp and isbought to be false; if kupljenaApp is
                    // true, only a log line runs.
                    if (advOnStart == false)
                    {
                        if (detectSwipe.kupljenaApp == false)
                        {
                            if (_buysetup.isbought == false)
                            {
                                GameObject.Find("Canvas").SendMessage("reklama");
                                advOnStart = true;
                                Debug.Log("Free");
                            }
                        }
                        else
                        {
                            Debug.Log("KUPLJENA");
                        }
                    }


                    // Native calls go through the current Unity Android activity and are skipped
                    // in the editor; the using blocks dispose the Java references.
                    if (!Application.isEditor)
                    {
                        using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                        {
                            using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                            {
                                obj_Activity.Call("HideBanner", string.Empty);
                            }
                        }
                    }
                    // The prefab path is swipeX.pozicija. Its clone is named "<pozicija>(Clone)",
                    // which is the name the Escape handler and case 0 search for.
                    GameObject go = Instantiate(Resources.Load(string.Empty + swipeX.pozicija)) as GameObject;//oruzje  swipeX.pozicija
                    go.transform.parent = GameObject.Find("TheGame").transform;
                    stat = go.transform.name;

                    if (!Application.isEditor)
                    {
                        using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                        {
                            using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                            {
                                obj_Activity.Call("callFlurry_single", "Redni Broj:" + stat);
                            }
                        }
                    }
                    Debug.Log("flurry info = " + stat);


                    // Narrower screens get a larger orthographic size. Visible width is 2 × size ×
                    // aspect: 1920×1080 (1.78) gives about 17.8 units, 1280×800 (1.6) gives 19.2,
                    // and 1024×768 (1.33) gives about 18.7.
                    if (Camera.main.aspect >= 1.7)
                    {
                        Debug.Log("16:9");
                        GameObject.Find("Canvas").GetComponent<Animator>().Play("panelAnim");
                        GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 5;
                    }
                    else if (Camera.main.aspect >= 1.5)
                    {
                        Debug.Log("16:10");
                        GameObject.Find("Canvas").GetComponent<Animator>().Play("panelAnim");
                        GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 6;
                    }
                    else
                    {
                        Debug.Log("4:3");
                        GameObject.Find("Canvas").GetComponent<Animator>().Play("panelAnim43");
                        GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 7;

                    }
                    // The rotating menu from screen 1 is removed once the weapon is shown.
                    Destroy(GameObject.Find("MeniRotate(Clone)"));

                    break;
                }
            case 1:
                {
                    load = true;
                    bannerBool = true;
                    if (revoBool == false)
                    {
                        // The clone looked up here is named "<gunNum>(Clone)".
                        Destroy(GameObject.Find(string.Empty + gunNum + "(Clone)"));//oruzje
                        Destroy(GameObject.Find("HandgunMenu(Clone)"));
                        Destroy(GameObject.Find("Menu(Clone)"));
                        GameObject startmeniu = Instantiate(Resources.Load("MeniRotate")) as GameObject;
                        startmeniu.transform.parent = transform;

                        if (detectSwipe.kupljenaApp == false && _buysetup.isbought == false && Application.isEditor == false)
                        {
                            using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                            {
                                using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                                {
                                    obj_Activity.Call("ShowBanner", string.Empty);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Setting 0 here makes the next Update start loading again, this time for
                        // case 0.
                        menuInt = 0;
                    }

                    break;
                }
            case 0:
                {
                    bannerBool = true;

                    load = true;
                    // Clears revoBool, so screen 1 builds its own content the next time it is
                    // entered.
                    revoBool = false;
                    // The clone looked up here is named "<gunNum>R(Clone)".
                    Destroy(GameObject.Find(string.Empty + gunNum + "R(Clone)"));//menu revolucionari
                    Destroy(GameObject.Find("RevolverMenu(Clone)"));
                    Destroy(GameObject.Find("HandgunMenu(Clone)"));
                    // The old menu is removed at once, so the Find below sees none and a new one is
                    // made in this pass.
                    DestroyImmediate(GameObject.Find("Menu(Clone)"));
                    // This is always null after DestroyImmediate above, so a fresh menu is created
                    // on each pass.
                    if (GameObject.Find("Menu(Clone)") == null)
                    {
                        GameObject startmeniu = Instantiate(Resources.Load("Menu")) as GameObject;
                        startmeniu.transform.parent = transform;
                    }
                     

                    if (GameObject.Find(swipeX.pozicija + "(Clone)") != null)
                    {
                        Destroy(GameObject.Find(swipeX.pozicija + "(Clone)"));//oruzje
                        Debug.Log(" Destroy (GameObject.Find (swipeX.pozicija + \"(Clone)\") ");
                    }

                    GameObject.Find("Main Camera").GetComponent<Mirror>().enabled = false;
                    // The banner is shown only on a device, and only when neither purchase flag is
                    // set.
                    if (detectSwipe.kupljenaApp == false && _buysetup.isbought == false && Application.isEditor == false)
                    {
                        using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                        {
                            using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                            {
                                obj_Activity.Call("ShowBanner", string.Empty);
                            }
                        }
                    }

                    break;
                }
        }
    }

    /// <summary>
    /// After 0.2 s, this shows or hides the banner according to bannerBool. Hiding happens on any
    /// device, while showing also needs both purchase flags to be false.
    /// </summary>
    IEnumerator banner()
    {

        yield return new WaitForSeconds(0.2f);

        if (bannerBool == false)
        {
            Debug.Log("NE");
            if (Application.isEditor == false)
            {
                using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        obj_Activity.Call("HideBanner", string.Empty);
                    }
                }
            }

        }
        else
        {
            Debug.Log("DA");
            if (detectSwipe.kupljenaApp == false && _buysetup.isbought == false && Application.isEditor == false)
            {
                using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        obj_Activity.Call("ShowBanner", string.Empty);
                    }
                }
            }
        }
    }
}
