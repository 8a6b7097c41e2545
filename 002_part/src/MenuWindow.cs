/*
 * Runs a menu driven by keyboard or gamepad input, used both as the start screen in the "Menu"
 * scene and as a pause menu in other scenes. Start picks the UI language and localizes the labels.
 * Update turns vertical input into single steps through the items, and turns the Action button or
 * Return into CheckPressed, whose meaning depends on the active scene. Outside "Menu", enabling
 * the object slows time almost to a stop and disabling it restores normal speed. The public
 * methods are button handlers that load scenes; the new-game and game-over paths wipe PlayerPrefs
 * except the "BigCyringeBought" value.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections.Generic;
using System.Linq;
using SmartLocalization;
using UnityEngine.SceneManagement;

public class MenuWindow : MonoBehaviour {

    public Text startBtn;
    public Text controlsBtn;
    public Text resumeBtn;
    public Text exitBtn;

    /// <summary>
    /// Ordered menu entries. selectedItemIndex indexes into this list, so its order must match the
    /// index cases in CheckPressed (0 is the first entry, 1 the second).
    /// </summary>
    public List<StartMenuitem> items;

    public StartMenuitem currentPromptItem;

    public int selectedItemIndex;
    /// <summary>
    /// Blocks repeated movement until the vertical axis returns to zero.
    /// </summary>
    private bool canMove = true;

    public GameObject controlsWindow;
    public GameObject loadingWindow;

    public GameObject ambientObjects;
    public GameObject comicsZone;
    private void Start()
    {
        SmartCultureInfo currentCultureInfo = LanguageManager.Instance.GetDeviceCultureIfSupported();
        // The language changes only when the device culture is supported. Each check compares the
        // system language with one value, so at most one ChangeLanguage call runs, and unlisted
        // languages keep the current one.
        if (currentCultureInfo != null)
        {
            if (Application.systemLanguage == SystemLanguage.Czech) { LanguageManager.Instance.ChangeLanguage("cs"); }
            if (Application.systemLanguage == SystemLanguage.English) { LanguageManager.Instance.ChangeLanguage("en"); }
            if (Application.systemLanguage == SystemLanguage.Chinese) { LanguageManager.Instance.ChangeLanguage("zh-CN"); }
            if (Application.systemLanguage == SystemLanguage.French) { LanguageManager.Instance.ChangeLanguage("fr"); }
            if (Application.systemLanguage == SystemLanguage.German) { LanguageManager.Instance.ChangeLanguage("de"); }
            if (Application.systemLanguage == SystemLanguage.Indonesian) { LanguageManager.Instance.ChangeLanguage("id"); }
            if (Application.systemLanguage == SystemLanguage.Italian) { LanguageManager.Instance.ChangeLanguage("it"); }
            if (Application.systemLanguage == SystemLanguage.Japanese) { LanguageManager.Instance.ChangeLanguage("ja"); }
            if (Application.systemLanguage == SystemLanguage.Korean) { LanguageManager.Instance.ChangeLanguage("ko"); }
            if (Application.systemLanguage == SystemLanguage.Polish) { LanguageManager.Instance.ChangeLanguage("pl"); }
            if (Application.systemLanguage == SystemLanguage.Portuguese) { LanguageManager.Instance.ChangeLanguage("pt"); }
            if (Application.systemLanguage == SystemLanguage.Russian) { LanguageManager.Instance.ChangeLanguage("ru"); }
            if (Application.systemLanguage == SystemLanguage.Spanish) { LanguageManager.Instance.ChangeLanguage("es"); }
            if (Application.systemLanguage == SystemLanguage.Turkish) { LanguageManager.Instance.ChangeLanguage("tr"); }
            if (Application.systemLanguage == SystemLanguage.Vietnamese) { LanguageManager.Instance.ChangeLanguage("vi"); }
        }

        if (SceneManager.GetActiveScene().name == "Menu")
        {
            startBtn.text = LanguageManager.Instance.GetTextValue("NewGame");
            resumeBtn.text = LanguageManager.Instance.GetTextValue("Continue");
            exitBtn.text = LanguageManager.Instance.GetTextValue("Exit");


                        // Without the "NotFirstLaunch" flag (a missing key reads as 0), the Button
                        // on the Continue label's parent is made non-interactable. Otherwise the
                        // label is drawn white.
                        if (PlayerPrefs.GetInt("NotFirstLaunch") == 0)
                        {
                            resumeBtn.transform.parent.GetComponent<Button>().interactable = false;
                        }
                        else
                        {
                            resumeBtn.color = Color.white;
                        }
        }

        // currentPromptItem must be assigned before Start, because it is highlighted here without
        // a null check.
        currentPromptItem.SetSelected();
    }
	
    private void OpenControlWindow()
    {
        controlsWindow.SetActive(true);
        gameObject.SetActive(false);
    }


    void OnEnable()
    {
        if (SceneManager.GetActiveScene().name != "Menu")
        {
            // Opening the menu in a game scene sets a near-zero time scale; OnDisable puts it back
            // to 1.
            Time.timeScale = 0.000001f;
        }
    }

    void OnDisable()
    {
        if (SceneManager.GetActiveScene().name != "Menu")
        {
            Time.timeScale = 1;
        }
    }

    // Update is called once per frame
    public void Update () {

        // Movement is edge-triggered: there is one Move per tilt or key press, and it re-arms only
        // when the axis reads exactly 0.
        if (Input.GetAxis("Vertical") == 0)
        {
            canMove = true;
        }
        else if (Input.GetAxis("Vertical") != 0 && canMove)
        {
            canMove = false;
            Move();
        }

        if (Input.GetButtonDown("Action") || Input.GetKeyDown(KeyCode.Return))
        {
            CheckPressed();
        }
    }

    void CheckPressed()
    {
        // In the start scene, index 0 loads LAB, 1 opens the controls window and any other index
        // quits. In game scenes, 0 resumes, 1 returns to Menu and other indexes do nothing.
        if (SceneManager.GetActiveScene().name == "Menu")
        {
            if (selectedItemIndex == 0)
            {
                SceneManager.LoadScene("LAB");
            }
            else if (selectedItemIndex == 1)
            {
                OpenControlWindow();
            }
            else
            {
                Application.Quit();
            }
        }
        else
        {
            if (selectedItemIndex == 0)
            {
                gameObject.SetActive(false);
                Time.timeScale = 1;
            }
            else if (selectedItemIndex == 1)
            {
                SceneManager.LoadScene("Menu");
            }
        }


    }

    public void ComicsLoad()
    {
        comicsZone.SetActive(true);
        ambientObjects.SetActive(false);
    }

    /// <summary>
    /// Shows the loading window and hides the comics and ambient objects before LAB is loaded.
    /// </summary>
    public void ApplicationLoad(bool newGame)
    {
        loadingWindow.SetActive(true);
        comicsZone.SetActive(false);
        ambientObjects.SetActive(false);
        if (newGame)
        {
            // A new game erases all saved progress but carries "BigCyringeBought" over: the value
            // is read before DeleteAll and written back after it.
            int bigCyr = PlayerPrefs.GetInt("BigCyringeBought");
            
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetInt("BigCyringeBought", bigCyr);
        }

        SceneManager.LoadScene("LAB");


    }



    public void ApplicationQuit()
    {
        Application.Quit();
    }

    public void OnExit()
    {
        SceneManager.LoadScene("Menu");
    }

    public void ExitOnGameover()
    {
        // Does the same wipe as a new game in ApplicationLoad, then returns to the Menu scene.
        int bigCyr = PlayerPrefs.GetInt("BigCyringeBought");

        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("BigCyringeBought", bigCyr);

        SceneManager.LoadScene("Menu");
    }

    public void OnResume()
    {
        gameObject.SetActive(false);
        Time.timeScale = 1;
    }

    void Move()
    {
        int axisVal = 0;

        if(Input.GetAxis("Vertical") < 0)
        {
            axisVal = -1;
        }
        else if(Input.GetAxis("Vertical") > 0)
        {
            axisVal = 1;
        }

        // A positive axis means up the list, so it lowers the index. With 3 items at index 0,
        // pushing up gives -1, which wraps to 2; at index 2, pushing down gives 3, which wraps to
        // 0.
        selectedItemIndex -= axisVal;

        if (selectedItemIndex < 0)
            selectedItemIndex = items.Count - 1;
        else if (selectedItemIndex >= items.Count)
            selectedItemIndex = 0;

        // The previous item is unhighlighted before the newly indexed one is highlighted.
        if (currentPromptItem != null)
        {
            currentPromptItem.SetUnselected();
        }

        currentPromptItem = items[selectedItemIndex];

        currentPromptItem.SetSelected();
    }
}
