/*
 * Runs one level's HUD and flow: Awake picks the time limit, cash reward and briefing text from
 * the scene's build index, and Update counts the time down and opens the fail dialog when it runs
 * out. The fail and pause dialogs set Time.timeScale to 0, and the resume, restart, next and OK
 * buttons set it back to 1. Progress and cash persist in PlayerPrefs under "LockLevels" and
 * "Cash", and start, complete and fail are logged through GameManager with GameAnalytics
 * progression statuses. The main-menu, restart, next and levels buttons each call
 * AdsManager.ShowAd and then load build index 2 asynchronously behind a loading screen whose fill
 * image follows load progress.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using GameAnalyticsSDK;

public class UIScript : MonoBehaviour
{
    /// <summary>
    /// Cash reward for finishing the level, set per scene in Awake; it is also the value sent with
    /// every progression event.
    /// </summary>
    int score;
    /// <summary>
    /// Seconds left, in scaled time; set in Awake and counted down each frame in Update.
    /// </summary>
    float levelTime;
    public Text levelTimeText;

    public GameObject btn_pause, dia_pause, dia_success, dia_failed, dia_cash,dollarImage,fadePanel,infoDia;

    public Text cashText;
    Text infoText;
    
    /// <summary>
    /// Cash gained from pickups in this scene only, for the on-screen counter; the saved total
    /// lives in PlayerPrefs "Cash".
    /// </summary>
    int cashCounter;
    int howManyCash;
    /// <summary>
    /// The dollar icon's starting position, captured in Awake so DollarMethod can put it back after
    /// each pickup.
    /// </summary>
    Vector3 dollarPrePos;
    /// <summary>
    /// While true, Update moves the dollar icon toward the cash panel each frame.
    /// </summary>
    bool dollarCheck;

    AsyncOperation ao;


    private void Awake()
    {
        cashCounter = 0;
        howManyCash = 0;
        // loadingScreenBG is declared further down; it starts hidden and is shown by LoadTheLevel.
        loadingScreenBG.SetActive(false);
        dollarImage.SetActive(false);
        dollarCheck = false;
        dollarPrePos = dollarImage.transform.position;
        // infoText must be found before the per-scene ShowInfo calls below, which write to it.
        infoText = infoDia.transform.GetChild(0).GetComponent<Text>();
        

        // This is logged before the per-scene lookup below, so score is still its field default of
        // 0 here.
        GameManager.LogProgressionEvent(GAProgressionStatus.Start, "World_01", "Stage_01", "Current Level is  "+SceneManager.GetActiveScene().buildIndex, score);

        // Build indices 4 to 43 each get a time limit in seconds, a cash reward and a briefing
        // with its display time; for example, index 8 gives 60 s, 200 cash and a 3 s message. Any
        // other index falls to the final else, which gives 150 s and 500.
        if (SceneManager.GetActiveScene().buildIndex == 4)
        {
            levelTime = 90;
            score = 100;
            
            ShowInfo("Enemy has kidnaped our secret agent. Your mission is to kill the Enemies and search for the Hostage.", 8.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 5)
        {
            levelTime = 100;
            score = 130;

            ShowInfo("Shoot Enemies with your selected Gun.", 3.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 6)
        {
            levelTime = 120;
            score = 150;

            ShowInfo("Finally its time to rescue the Hostage. Go to basement and kill all enemies and rescue the girl.", 7.0f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 7)
        {
            levelTime = 100;
            score = 200;

            ShowInfo("Its time to find more hostage. and shoot enemies.", 5.0f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 8)
        {
            levelTime = 60;
            score = 200;

            ShowInfo("Kill all enemies.", 3.0f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 9)
        {
            levelTime = 110;
            score = 200;

            ShowInfo("Rescue the girl.", 3.0f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 10)
        {
            levelTime = 120;
            score = 200;
            
            ShowInfo("Shoot all enemies.", 3.0f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 11)
        {
            levelTime = 120;
            score = 250;

            ShowInfo("Its time to take perfect shots. Find and hunt enemies.", 4.0f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 12)
        {
            levelTime = 200;
            score = 250;

            ShowInfo("A wave of Enemy is gethered. Shoot them all.", 3.5f);
            Debug.Log("Story 2 starts here");
        }
        else if (SceneManager.GetActiveScene().buildIndex == 13)
        {
            levelTime = 200;
            score = 250;

            ShowInfo("A wave of Enemy is gethered. Shoot them all.", 3.5f);
            Debug.Log("Story 2 starts here");
        }
        else if (SceneManager.GetActiveScene().buildIndex == 14)
        {
            levelTime = 200;
            score = 250;

            ShowInfo("Enter the building by shooting all enemies.", 3.5f);
            Debug.Log("Story 2 starts here");
        }
        else if (SceneManager.GetActiveScene().buildIndex == 15)
        {
            levelTime = 80;
            score = 250;

            ShowInfo("A Enemy is on main sniping position. Kill him and all others.", 4.5f);
            Debug.Log("Story 2 starts here");
        }
        else if (SceneManager.GetActiveScene().buildIndex == 16)
        {
            levelTime = 200;
            score = 300;

            ShowInfo("Explore the enemies building and kill all the Enemies shown in map", 5.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 17)
        {
            levelTime = 200;
            score = 350;

            ShowInfo("Clear the Second part of the building by shooting all enemies.", 5.0f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 18)
        {
            levelTime = 200;
            score = 350;
            
            ShowInfo("Use explosive barrels to Kill the Enemies.", 3.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 19)
        {
            levelTime = 200;
            score = 350;
            
            ShowInfo("Shoot them all", 3.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 20)
        {
            levelTime = 200;
            score = 350;
            
            ShowInfo("A wave of Enemy is gethered. Shoot them all.", 3.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 21)
        {
            levelTime = 300;
            score = 500;
  
            ShowInfo("Pulton of Enemy is gathered. Show your skills to kill them", 4.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 22)
        {
            levelTime = 300;
            score = 500;
           
            ShowInfo("Clear the Building.", 3.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 23)
        {
            levelTime = 300;
            score = 500;
            
            ShowInfo("There is bomb. Go and Difuse the Bomb before it explodes.", 4.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 24)
        {
            levelTime = 200;
            score = 250;

            ShowInfo("Enemy has kidnaped civilian. They went on a ship. Kill them all", 5.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 25)
        {
            levelTime = 200;
            score = 250;

            ShowInfo("Kill all enemies. Find key and rescue the girl", 4.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 26)
        {
            levelTime = 80;
            score = 250;

            ShowInfo("Eliminate all enemies.", 4.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 27)
        {
            levelTime = 200;
            score = 300;

            ShowInfo("Follow the map, explore the ship find and target all enemies.", 5.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 28)
        {
            levelTime = 100;
            score = 350;

            ShowInfo("Find key and rescue the Girl.", 5.0f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 29)
        {
            levelTime = 200;
            score = 350;

            ShowInfo("Use you shooting skills to Kill the Enemies.", 3.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 30)
        {
            levelTime = 200;
            score = 350;

            ShowInfo("Shoot them all", 3.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 31)
        {
            levelTime = 200;
            score = 350;

            ShowInfo("A bunch of enemies are hurdled around you, kill them", 3.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 32)
        {
            levelTime = 200;
            score = 500;

            ShowInfo("Crowd of Enemy is gathered. Show your skills to kill them", 4.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 33)
        {
            levelTime = 300;
            score = 500;
            
            ShowInfo("Rescue the Girl.", 3.5f);
        }

        else if (SceneManager.GetActiveScene().buildIndex == 34)
        {
            levelTime = 100;
            score = 320;

            ShowInfo("You are in Enemy Tank Base. Kill all enemies.", 4.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 35)
        {
            levelTime = 100;
            score = 250;

            ShowInfo("Kill all enemies and Find their Tank to Destroy.", 5.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 36)
        {
            levelTime = 150;
            score = 250;

            ShowInfo("Kill all enemies. Find key and rescue the girl", 4.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 37)
        {
            levelTime = 80;
            score = 250;

            ShowInfo("Eliminate all enemies. Then find and Destroy all the Tanks.", 4.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 38)
        {
            levelTime = 200;
            score = 300;

            ShowInfo("Follow the map, explore the enemy base find and target all enemies. Then rescue the Hostage.", 5.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 39)
        {
            levelTime = 100;
            score = 100;

            ShowInfo("Eliminate all enemies.", 5.0f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 40)
        {
            levelTime = 150;
            score = 350;

            ShowInfo("Use you shooting skills to Kill the Enemies and rescue the Girl.", 3.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 41)
        {
            levelTime = 150;
            score = 350;

            ShowInfo("Destroy tanks and Kill your Enemies.", 3.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 42)
        {
            levelTime = 150;
            score = 350;

            ShowInfo("A bunch of enemies are hurdled around you, kill them", 3.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 43)
        {
            levelTime = 150;
            score = 500;

            ShowInfo("Crowd of Enemy is gathered. Show your skills to kill them and rescue the Girl.", 4.5f);
        }
        else
        {
            score = 500;
            levelTime = 150;
            ShowInfo("Clear all Area from enemies", 3.0f);
        }
    }

    void Start ()
    {
        AdsManager.instance.ShowBanner();
        // Dia_Failed and Dia_Paused leave timeScale at 0, and Btn_MainMenu and BtnLevels load
        // without resetting it, so it is restored here; otherwise the countdown and the Invoke
        // timers would stand still.
        Time.timeScale = 1;
    }

	/// <summary>
	/// Escape is the Android back key; it resumes like the resume button, except over the fail
	/// dialog. The countdown uses scaled time, so it stops while timeScale is 0.
	/// </summary>
	void Update ()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && !dia_failed.activeSelf)
        {
            Btn_Resume();
        }
        levelTime -= Time.deltaTime;
        // This compares against 1 rather than 0 because the display truncates: at 1.4 it shows
        // "1", and at 0.9 it would show "0", so the level fails there, once, unless it is won.
        if(levelTime < 1 && !dia_failed.activeSelf && !dia_success.activeSelf)
        {
            Dia_Failed();
        }

        levelTimeText.text = ((int)levelTime).ToString();

        if(dollarCheck)
        {
            // Slerp by deltaTime*1.5 covers a fixed share of the remaining gap each frame, about
            // 2.5% at 60 fps, so the icon eases in without quite arriving; DollarMethod ends the
            // move after two seconds.
            dollarImage.transform.position = Vector3.Slerp(dollarImage.transform.position, dia_cash.transform.GetChild(0).position, Time.deltaTime * 1.5f);
        }

        // Shows only this scene's pickups, not the saved total.
        cashText.text = cashCounter.ToString();
    }
    public void ShowFadePanel()
    {
        fadePanel.SetActive(true);
    }
    public void Dia_Success()
    {
        GameManager.LogProgressionEvent(GAProgressionStatus.Complete, "World_01", "Stage_01", "Current Level is  "+SceneManager.GetActiveScene().buildIndex, score);
        // LockLevels only ever rises: it stores buildIndex minus 3, so winning scene 10 stores 7,
        // and replaying scene 5 afterwards leaves it at 7. A missing key reads as 0.
        if (PlayerPrefs.GetInt("LockLevels") < SceneManager.GetActiveScene().buildIndex - 3)
        {
            PlayerPrefs.SetInt("LockLevels", SceneManager.GetActiveScene().buildIndex - 3);
        }
        // Time keeps running here; Update's fail check is skipped while this dialog is open, so
        // the level cannot fail afterwards.
        btn_pause.SetActive(false);
        dia_success.SetActive(true);
        // Adds this level's reward to the saved cash total on each call.
        PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + this.score);
    }
    public void Dia_Failed()
    {
        GameManager.LogProgressionEvent(GAProgressionStatus.Fail, "World_01", "Stage_01", "Current Level is  "+ SceneManager.GetActiveScene().buildIndex, score);
        // Freezing time stops the countdown and any pending Invoke timers; Escape is ignored while
        // this dialog shows, so only its buttons leave it.
        Time.timeScale = 0;
        dia_failed.SetActive(true);
    }
    public void Dia_Paused()
    {
        Time.timeScale = 0;
        dia_pause.SetActive(true);
    }
    /// <summary>
    /// Unlike Btn_Restart and Btn_Next, this does not reset timeScale before loading.
    /// </summary>
    public void Btn_MainMenu()
    {
        AdsManager.instance.ShowAd();
        LoadTheLevel(2);
    }
    public void Btn_Paused()
    {
        Dia_Paused();
    }
    public void Btn_Restart()
    {
        AdsManager.instance.ShowAd();
        // Time is restored before loading so the next scene does not start frozen after a pause or
        // failure.
        Time.timeScale = 1;
        LoadTheLevel(2);
    }
    /// <summary>
    /// Also reached from Escape in Update, so it can run when no pause dialog is open; it then only
    /// sets timeScale to 1.
    /// </summary>
    public void Btn_Resume()
    {
        Time.timeScale = 1;
        dia_pause.SetActive(false);
    }
    public void Btn_Next()
    {
        AdsManager.instance.ShowAd();
        Time.timeScale = 1;
        LoadTheLevel(2);
    }
    /// <summary>
    /// Only restores time; it hides no dialog itself.
    /// </summary>
    public void BtnOk()
    {
        Time.timeScale = 1;
    }
    public void BtnLevels()
    {
        AdsManager.instance.ShowAd();
        LoadTheLevel(2);
    }

    public GameObject loadingScreenBG;
    public Image fillImage;

    /// <summary>
    /// The coroutine runs on this object, so it ends with the object when the loaded scene replaces
    /// the current one.
    /// </summary>
    public void LoadTheLevel(int a)
    {
        loadingScreenBG.SetActive(true);

        fillImage.gameObject.SetActive(true);

        StartCoroutine(LoadLevelWithRealProgressBar(a));
    }

    IEnumerator LoadLevelWithRealProgressBar(int a)
    {
        ao = SceneManager.LoadSceneAsync(a);

        // With activation allowed, the new scene switches in as soon as it finishes loading,
        // without waiting for input.
        ao.allowSceneActivation = true;

        // yield return null resumes every frame whatever the timeScale, so the bar still updates
        // while time is frozen.
        while (!ao.isDone)
        {
            fillImage.fillAmount = ao.progress;

            // Unity reports loading as 0 to 0.9 and the last 0.1 as activation, so an exact 0.9 is
            // drawn as a full bar; progress 0.45, for example, fills half of it.
            if (ao.progress == 0.9f)
            {
                fillImage.fillAmount = 1f;
            }

            yield return null;

        }
    }

    /// <summary>
    /// Each call schedules its own DollarMethod two scaled seconds later, so two calls within that
    /// time pay out 20.
    /// </summary>
    public void GiveCash()
    {
        dollarImage.SetActive(true);
        dollarCheck = true;
        Invoke("DollarMethod", 2.0f);
    }

    void DollarMethod()
    {
        // howManyCash is always 10 here, so the counter and the saved total both rise by 10 per
        // pickup.
        cashCounter += 10;
        howManyCash = 10;
        PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + howManyCash);
        dollarCheck = false;
        // Puts the icon back where Awake found it, so the next pickup starts from the same place.
        dollarImage.transform.position = dollarPrePos;
        dollarImage.SetActive(false);

    }

    /// <summary>
    /// time is in scaled seconds because Invoke follows timeScale; when calls overlap, the earliest
    /// pending HideInfoDia hides whichever message is showing.
    /// </summary>
    public void ShowInfo(string t, float time)
    {
        infoText.text = t;
        infoDia.SetActive(true);
        Invoke("HideInfoDia", time);
    }
    void HideInfoDia()
    {
        infoDia.SetActive(false);
    }
}
