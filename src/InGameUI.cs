/*
 * Runs one driving level from its setup to its end dialog. Start reads the "SelectedCar" and
 * "Level" PlayerPrefs to enable a car, move the Player-tagged object to that level's spawn, show
 * the level's objects and set the time limit, and Update then counts that limit down. The static
 * flags isGameStart, isGameOver and isGamePaused gate both the countdown and every dialog, so once
 * one dialog fires the others are ignored until the flags change. Each end path plays a sound,
 * opens its dialog, hides UIExtras, shows an ad and freezes timeScale two seconds later. The
 * scene-change buttons set timeScale back to 1 before loading.
 */
using UnityEngine;
using UnityEngine.UI;

public class InGameUI : MonoBehaviour
{
    /// <summary>
    /// Shown every frame in LevelScore. ParkingScript adds to it through ScorePlus and ParkScore,
    /// and DiaLogSuccess adds it to the stored "TotalEarning".
    /// </summary>
    public int Score;
    /// <summary>
    /// Leveltexts and Levelsdata are indexed by Level minus 3, so Level 3 uses element 0 and Level
    /// 14 uses element 11.
    /// </summary>
    public GameObject[] Leveltexts;
    /// <summary>
    /// Indexed by the stored "SelectedCar". Start also checks Cars[1] to choose the alternate spawn
    /// position.
    /// </summary>
    public GameObject[] Cars;
    /// <summary>
    /// These are static, so they keep their values through the scene reload done by BtnRestart and
    /// BtnNext. Start clears isGameOver and isGamePaused, and StartOk or BtnResume set isGameStart.
    /// </summary>
    public static bool isGameOver, isGamePaused, isGameStart;
    public GameObject[] UIExtras;
    /// <summary>
    /// Remaining seconds. Start overwrites it per level (200, 250 or 300), and Update subtracts
    /// scaled frame time until it drops below 0 at time-up.
    /// </summary>
    public float TotalGameTime;
    float TimeTaken;
    int TotalTime;
    int TotalRtime;
    public Text TimeRemaining;
    public GameObject loading;
    public Animator Pauseanim, timeupAnim, damegedanim, sucessDiaAnim, startDiaanim;
    int scoreCounter;
    public int targetScore;
    bool Success;
    public Text LevelScore;
    public GameObject rcccan;
    public AudioSource aud;
    public AudioClip clp;
    AudioSource audi;
    public AudioClip typer, star, failure, success;
    /// <summary>
    /// Entries 0 to 11 are the per-level spawns for Levels 3 to 14. Entries 12 to 23 are the
    /// matching positions used when Cars[1] is active.
    /// </summary>
    public Transform[] spawns;
    public GameObject[] Levelsdata;
    public GameObject[] truck1logslevel, truck2logslevel;
    int i;
    void Awake () {

    }

    void Start() {
        rcccan.SetActive(true);
        audi = gameObject.GetComponent<AudioSource>();
        // Turns on the car whose index equals "SelectedCar" and leaves the others as they are.
        // This must run before the switch, which reads Cars[1].activeSelf.
        for (i = 0; i <= Cars.Length; i++) {
            if (i == PlayerPrefs.GetInt("SelectedCar")) {
                Cars[i].SetActive(true);
            }
        }
        // Exit true with NoExit false is how each dialog in this class is brought up; StartOk sets
        // the reverse pair to close this one.
        startDiaanim.SetBool("NoExit", false);
        startDiaanim.SetBool("Exit", true);
        Success = false;
        // Needed because these statics still hold the previous scene's values after a reload.
        isGameOver = isGamePaused = false;
        scoreCounter = 0;
        // Level N uses spawns[N-3] and, for Cars[1], spawns[N+9]; for example, Level 7 gives
        // spawns[4] and spawns[16]. A Level outside 3 to 14 matches no case, so the player stays
        // put, no level objects appear and TotalGameTime keeps its Inspector value.
        switch (PlayerPrefs.GetInt("Level")) {
            case 3:

                GameObject.FindGameObjectWithTag("Player").transform.position =
                    spawns[0].position;
                GameObject.FindGameObjectWithTag("Player").transform.rotation =
                    spawns[0].transform.rotation;
                Leveltexts[0].SetActive(true);

                Levelsdata[0].SetActive(true);
                // Only the position is swapped for Cars[1]; the rotation stays the one copied from
                // spawns[0].
                if (Cars[1].activeSelf) {
                    GameObject.FindGameObjectWithTag("Player").transform.position =
                    spawns[12].position;
                }
                TotalGameTime = 200;
                targetScore = 1000;

                break;
            case 4:

                GameObject.FindGameObjectWithTag("Player").transform.position =
                    spawns[1].position;
                GameObject.FindGameObjectWithTag("Player").transform.rotation =
                    spawns[1].transform.rotation;
                Leveltexts[1].SetActive(true);

                if (Cars[1].activeSelf) {
                    GameObject.FindGameObjectWithTag("Player").transform.position =
                    spawns[13].position;
                }


                Levelsdata[1].SetActive(true);

                TotalGameTime = 200;
                targetScore = 1000;
                break;
            case 5:
                GameObject.FindGameObjectWithTag("Player").transform.position =
                    spawns[2].position;
                GameObject.FindGameObjectWithTag("Player").transform.rotation =
                    spawns[2].transform.rotation;
                if (Cars[1].activeSelf) {
                    GameObject.FindGameObjectWithTag("Player").transform.position =
                    spawns[14].position;
                }

                Leveltexts[2].SetActive(true);

                Levelsdata[2].SetActive(true);
                TotalGameTime = 250;
                targetScore = 1000;

                break;
            case 6:
                GameObject.FindGameObjectWithTag("Player").transform.position =
                    spawns[3].position;
                GameObject.FindGameObjectWithTag("Player").transform.rotation =
                    spawns[3].transform.rotation;
                if (Cars[1].activeSelf) {
                    GameObject.FindGameObjectWithTag("Player").transform.position =
                    spawns[15].position;
                }
                Leveltexts[3].SetActive(true);

                Levelsdata[3].SetActive(true);

                TotalGameTime = 250;
                targetScore = 1000;
                break;
            case 7:
                GameObject.FindGameObjectWithTag("Player").transform.position =
                    spawns[4].position;
                GameObject.FindGameObjectWithTag("Player").transform.rotation =
                    spawns[4].transform.rotation;
                if (Cars[1].activeSelf) {
                    GameObject.FindGameObjectWithTag("Player").transform.position =
                    spawns[16].position;
                }
                Leveltexts[4].SetActive(true);

                Levelsdata[4].SetActive(true);

                TotalGameTime = 300;
                targetScore = 1000;
                break;
            case 8:
                GameObject.FindGameObjectWithTag("Player").transform.position =
                    spawns[5].position;
                GameObject.FindGameObjectWithTag("Player").transform.rotation =
                    spawns[5].transform.rotation;
                if (Cars[1].activeSelf) {
                    GameObject.FindGameObjectWithTag("Player").transform.position =
                    spawns[17].position;
                }

                Leveltexts[5].SetActive(true);

                Levelsdata[5].SetActive(true);

                TotalGameTime = 300;
                targetScore = 1000;
                break;
            case 9:
                GameObject.FindGameObjectWithTag("Player").transform.position =
                    spawns[6].position;
                GameObject.FindGameObjectWithTag("Player").transform.rotation =
                    spawns[6].transform.rotation;

                if (Cars[1].activeSelf) {
                    GameObject.FindGameObjectWithTag("Player").transform.position =
                    spawns[18].position;
                }

                Leveltexts[6].SetActive(true);

                Levelsdata[6].SetActive(true);
                TotalGameTime = 300;
                targetScore = 1000;
                break;
            case 10:
                GameObject.FindGameObjectWithTag("Player").transform.position =
                    spawns[7].position;
                GameObject.FindGameObjectWithTag("Player").transform.rotation =
                    spawns[7].transform.rotation;

                if (Cars[1].activeSelf) {
                    GameObject.FindGameObjectWithTag("Player").transform.position =
                    spawns[19].position;
                }

                Leveltexts[7].SetActive(true);

                Levelsdata[7].SetActive(true);
                TotalGameTime = 300;
                targetScore = 1000;
                break;
            case 11:
                GameObject.FindGameObjectWithTag("Player").transform.position =
                    spawns[8].position;
                GameObject.FindGameObjectWithTag("Player").transform.rotation =
                    spawns[8].transform.rotation;

                if (Cars[1].activeSelf) {
                    GameObject.FindGameObjectWithTag("Player").transform.position =
                    spawns[20].position;
                }
                Leveltexts[8].SetActive(true);


                Levelsdata[8].SetActive(true);

                TotalGameTime = 300;
                targetScore = 1000;
                break;
            case 12:
                GameObject.FindGameObjectWithTag("Player").transform.position =
                    spawns[9].position;
                GameObject.FindGameObjectWithTag("Player").transform.rotation =
                    spawns[9].transform.rotation;
                if (Cars[1].activeSelf) {
                    GameObject.FindGameObjectWithTag("Player").transform.position =
                    spawns[21].position;
                }
                Leveltexts[9].SetActive(true);


                Levelsdata[9].SetActive(true);

                TotalGameTime = 300;
                targetScore = 1000;
                break;
            case 13:
                GameObject.FindGameObjectWithTag("Player").transform.position =
                    spawns[10].position;
                GameObject.FindGameObjectWithTag("Player").transform.rotation =
                    spawns[10].transform.rotation;

                if (Cars[1].activeSelf) {
                    GameObject.FindGameObjectWithTag("Player").transform.position =
                    spawns[22].position;
                }

                Leveltexts[10].SetActive(true);


                Levelsdata[10].SetActive(true);

                TotalGameTime = 300;
                targetScore = 1000;
                break;
            case 14:
                GameObject.FindGameObjectWithTag("Player").transform.position =
                    spawns[11].position;
                GameObject.FindGameObjectWithTag("Player").transform.rotation =
                    spawns[11].transform.rotation;

                if (Cars[1].activeSelf) {
                    GameObject.FindGameObjectWithTag("Player").transform.position =
                    spawns[23].position;
                }

                Leveltexts[11].SetActive(true);


                Levelsdata[11].SetActive(true);
                TotalGameTime = 300;
                targetScore = 1000;
                break;
        }
        // Hides UIExtras 0.3 seconds in, while the start dialog is up; StartOk shows them again.
        Invoke("Deactive", .3f);
    }
    void Update() {
        // Refreshed outside the guard, so score changes still show while paused or after the game
        // has ended.
        LevelScore.text = Score.ToString();
        if (!isGameOver && !isGamePaused && isGameStart) {
            // Time.deltaTime is scaled, so once TimeScaleZero has run it adds nothing.
            TotalGameTime -= Time.deltaTime;
            TimeTaken += Time.deltaTime;
            // The int cast truncates toward zero: 199.7 shows as 199, and -0.4 shows as 0 on the
            // frame the time runs out.
            TotalTime = (int)TotalGameTime;
            TotalRtime = (int)TimeTaken;
            TimeRemaining.text = TotalTime.ToString();
            // DiaTimeUp sets isGameOver, so the guard above blocks this check on every later frame
            // and it fires only once.
            if (TotalGameTime < 0) {
                DiaTimeUp();
            }
        }
    }
    /// <summary>
    /// Passing true shows every UIExtras object and false hides them. It is called by the dialogs
    /// here and by ParkingScript.
    /// </summary>
    public void DeActiveAll(bool isActive) {
        foreach (GameObject extra in UIExtras) {
            extra.SetActive(isActive);
        }
    }


    public void DiaDamaged() {
        // Same guard as the other dialogs: the call is ignored once the level has ended, while
        // paused, or before StartOk.
        if (!isGameOver && !isGamePaused && isGameStart) {
            isGameOver = true;
            isGameStart = false;
            aud.PlayOneShot(failure);
            // Invoke counts scaled time, so the dialog's animation and sound get two seconds
            // before the game freezes.
            Invoke("TimeScaleZero", 2);

            GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().engineSoundOn.enabled = false;
            damegedanim.SetBool("NoExit", false);
            damegedanim.SetBool("Exit", true);
            DeActiveAll(false);
            showAdAction();
        }

    }
    public void DiaTimeUp() {
        if (!isGameOver && !isGamePaused && isGameStart) {
            isGameOver = true;
            aud.PlayOneShot(failure);
            GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().engineSoundOn.enabled = false;
            Invoke("TimeScaleZero", 2);
            isGameStart = false;
            timeupAnim.SetBool("NoExit", false);
            timeupAnim.SetBool("Exit", true);
            DeActiveAll(false);
            showAdAction();
        }
    }
    public void DiaLogSuccess() {
        if (!isGameOver && !isGamePaused && isGameStart) {
            // Raises "unlockLevel" to Level minus 2 and never lowers it. Finishing Level 5 sets it
            // to 3 if it was lower, and LevelSelection then enables buttons 0 to 3.
            if (PlayerPrefs.GetInt("unlockLevel") < PlayerPrefs.GetInt("Level") - 2) {
                PlayerPrefs.SetInt("unlockLevel", PlayerPrefs.GetInt("Level") - 2);
            }
            aud.PlayOneShot(success);
            GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().engineSoundOn.enabled = false;
            Invoke("TimeScaleZero", 2);
            Success = true;
            Debug.Log("hoiii");
            isGameOver = true;
            isGameStart = false;
            sucessDiaAnim.SetBool("NoExit", false);
            sucessDiaAnim.SetBool("Exit", true);
            DeActiveAll(false);
            // Adds this run's Score to "TotalEarning" once; the guard stops a second success call
            // from adding it again.
            PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning") + Score);
            showAdAction();
        }

    }
    /// <summary>
    /// Pause waits two seconds before freezing time, like the end dialogs; BtnResume cancels that
    /// wait and sets timeScale back to 1 right away.
    /// </summary>
    public void BtnPause() {
        if (!isGameOver && !isGamePaused && isGameStart) {
            aud.PlayOneShot(clp);
            GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().engineSoundOn.enabled = false;
            Pauseanim.SetBool("NoExit", false);
            Pauseanim.SetBool("Exit", true);
            Invoke("TimeScaleZero", 2);
            // Setting both flags makes the guard reject time-up, damage and success while the
            // pause dialog is open; BtnResume sets them back.
            isGamePaused = true;
            isGameStart = false;
            DeActiveAll(false);
        }
    }

    public void BtnResume() {
        aud.PlayOneShot(clp);
        Pauseanim.SetBool("NoExit", true);
        Pauseanim.SetBool("Exit", false);
        GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().engineSoundOn.enabled = true;
        isGamePaused = false;
        isGameStart = true;
        CancelInvoke("TimeScaleZero");
        Time.timeScale = 1;
        // Brings back the UIExtras that BtnPause hid.
        DeActiveAll(true);
    }

    public void BtnRestart() {
        GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().engineSoundOn.enabled = true;
        aud.PlayOneShot(clp);
        // timeScale is global and survives a scene load, so it is reset first; otherwise the
        // reloaded level would start frozen.
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
        loading.SetActive(true);
        // showAdAction shows AdMob on even counts, so an even count here means one was just shown,
        // and it is loaded again for the next even count. For example, after count 2 the next end
        // gives 3 (Chartboost) and the one after gives 4 (AdMob).
        if (GameManager.Instance.adcount % 2 == 0) {
            Debug.Log("ad initialized with count:" + GameManager.Instance.adcount);
            ShowAds.Instance.InitializeAdmobInterstitial();
        }
    }

    public void BtnMenu() {
        aud.PlayOneShot(clp);
        GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().engineSoundOn.enabled = true;
        Time.timeScale = 1;
        // Loads scene index 0, while BtnLevels loads index 2.
        Application.LoadLevel(0);
        loading.SetActive(true);
        if (GameManager.Instance.adcount % 2 == 0) {
            Debug.Log("ad initialized with count:" + GameManager.Instance.adcount);
            ShowAds.Instance.InitializeAdmobInterstitial();
        }
    }

    public void BtnLevels() {
        Time.timeScale = 1;
        Application.LoadLevel(2);
        aud.PlayOneShot(clp);
        GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().engineSoundOn.enabled = true;
        loading.SetActive(true);
        if (GameManager.Instance.adcount % 2 == 0) {
            Debug.Log("ad initialized with count:" + GameManager.Instance.adcount);
            ShowAds.Instance.InitializeAdmobInterstitial();
        }
    }
    public void BtnNext() {
        Time.timeScale = 1;
        // 14 is the last Level that Start handles, so from there the player goes to scene index 2
        // instead of a reload.
        if (PlayerPrefs.GetInt("Level") != 14) {
            Application.LoadLevel(Application.loadedLevel);
            // The reloaded scene's Start switches on this incremented value, so finishing Level 6
            // leads to case 7.
            PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
        }
        else {
            Application.LoadLevel(2);
        }
        aud.PlayOneShot(clp);
        GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().engineSoundOn.enabled = true;
        loading.SetActive(true);
        if (GameManager.Instance.adcount % 2 == 0) {
            Debug.Log("ad initialized with count:" + GameManager.Instance.adcount);
            ShowAds.Instance.InitializeAdmobInterstitial();
        }
    }
    public void ScorePlus() {
        // Called by ParkingScript for each "Bonus" trigger the car enters.
        Score += 200;
    }
    public void ParkScore() {
        // Called by ParkingScript once per parking spot reached, guarded there by its chk flag.
        Score += 1000;
    }
    public void TimeScaleZero() {
        // Freezes scaled time for the whole game, which also stops Update's countdown.
        Time.timeScale = 0;
    }
    public void ScoreMinus() {
        // Score is an int with no lower limit here, so it can go below zero.
        Score -= 200;
    }
    public void StartOk() {
        aud.PlayOneShot(clp);
        startDiaanim.SetBool("NoExit", true);
        startDiaanim.SetBool("Exit", false);
        // isGameStart becomes true only here and in BtnResume, so the countdown and every dialog
        // guard wait for this call.
        isGameStart = true;

        DeActiveAll(true);
    }
    void Deactive() {
        DeActiveAll(false);
    }
    public void showAdAction() {
        // Counts end dialogs: the first takes the count from 0 to 1 and shows Chartboost, and the
        // next takes it to 2 and shows AdMob. LevelSelection resets it to 0.
        GameManager.Instance.adcount++;
        if (GameManager.Instance.adcount % 2 == 0) {
            ShowAds.Instance.ShowAdmobInterstitial();
        }
        else {
            ShowAds.Instance.ShowChartboost();
        }
    }


}
