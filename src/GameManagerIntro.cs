/*
 * Runs the intro scene. On start it reads saved coins, score and energy from PlayerPrefs. It
 * refills energy by one point for each real minute since a saved millisecond timestamp. It then
 * either plays a nine-step two-character story or briefly shows the hotel before switching to the
 * background and looping music. Story progress and the tutorial hint step are saved after each
 * step, so a restart resumes where it stopped. Update keeps the refill countdown running and opens
 * the exit dialog on Escape unless the tutorial overlay has moved state away from zero.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GameAnalyticsSDK;

public class GameManagerIntro : MonoBehaviour {


    private int updateChecker;
    private int FromPages;
    /// <summary>
    /// 0 lets Escape open the exit dialog; GameDescribe sets it to 20 while its overlay is up, and
    /// GameDescGo sets it back to 0.
    /// </summary>
    public int state;
    public int coin;
    private int score;
    private int MSGCounter;
    private int whichDesc;
    private int level;
    /// <summary>
    /// Capped at 100 wherever it is shown; the saved value can briefly exceed 100 until the
    /// catch-up code overwrites it with the cap.
    /// </summary>
    public int energy;
    /// <summary>
    /// Whole seconds left until the next energy point, recomputed every frame in Update.
    /// </summary>
    private float energyTimer;
    private int SetTime;
    /// <summary>
    /// Milliseconds elapsed since StartTime.
    /// </summary>
    private long differenceTime;
    /// <summary>
    /// Millisecond timestamp (local DateTime ticks divided by ticks per millisecond) marking where
    /// the minute now counting toward the next point began; saved as a string because PlayerPrefs
    /// has no long type.
    /// </summary>
    private long StartTime;
    public Text energyTXT;
    public Text energyTimerTXT;
    public Text CoinTXT;
    [SerializeField]
    private Text ScoreTXT;
    [SerializeField]
    private Text MSGTextBox;
    [SerializeField]
    private GameObject Hotel;
    [SerializeField]
    private GameObject BGCover;
    [SerializeField]
    private GameObject ExitDialog;
    [SerializeField]
    private GameObject UpdateDialog;
    [SerializeField]
    private GameObject MSGBOX;
    [SerializeField]
    private GameObject LabelMan;
    [SerializeField]
    private GameObject LabelWoman;
    [SerializeField]
    private GameObject ManFace;
    [SerializeField]
    private GameObject WomanFace;
    [SerializeField]
    private GameObject DialogDesc;
    [SerializeField]
    private GameObject MaskDesc;
    [SerializeField]
    private GameObject DescTextBOX;
    [SerializeField]
    private GameObject Hand;
    public GameObject ShopDialog;
    public GameObject CoinShop;
    public GameObject EnergyShop;
    public GameObject EnergyIconsAnime;
    public GameObject CardShop;
    public Slider ScoreSlider;
    [SerializeField]
    private AudioClip IntroMusicSound;
    [SerializeField]
    private AudioClip ButtonTap;
    private AudioSource audSource;
    


    /// <summary>
    /// When the app returns from the background (pauseStatus false), this repeats the catch-up from
    /// Start, so time spent away still refills energy; pausing itself does nothing.
    /// </summary>
    private void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
        }
        else
        {
            energy = PlayerPrefs.GetInt("E1g2r956", 100);
            energyTXT.text = energy + "/100";

            // With no saved timestamp the default is the current time, so elapsed time is zero and
            // nothing is added.
            StartTime = Convert.ToInt64(PlayerPrefs.GetString("strt4587Tim", (DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond).ToString()));
            differenceTime = (DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond) - StartTime;
            // Example: StartTime 0 and now 150000 give 150000 ms, so minutesPassed is 2 and energy
            // gains 2 points.
            int minutesPassed = (int)(differenceTime / 60000);
            energy += minutesPassed;
            energyTXT.text = energy + "/100";
            // The uncapped sum is saved first; the branch below overwrites it with 100 once the
            // cap is reached.
            PlayerPrefs.SetInt("E1g2r956", energy);
            if (energy >= 100)
            {
                energy = 100;
                energyTXT.text = energy + "/100";
                energyTimerTXT.fontSize = 30;
                energyTimerTXT.color = Color.green;
                energyTimerTXT.text = "ﺖﺳﺍ ﻞﻣﺎﮐ ﯼﮊﺮﻧﺍ";
                PlayerPrefs.SetInt("E1g2r956", energy);
            }
            if (differenceTime > 60000)
            {
                // Advancing by whole minutes instead of resetting to now keeps the remainder: in
                // the example StartTime becomes 120000, leaving 30000 ms already counted toward
                // the next point.
                StartTime += minutesPassed * 60000L;
                PlayerPrefs.SetString("strt4587Tim", StartTime.ToString());
            }
        }
    }

    // Use this for initialization
    void Start () {

        GameAnalytics.Initialize();

        audSource = GetComponent<AudioSource>();

        // One-shot flag, reset to 0 below once it has been handled.
        FromPages = PlayerPrefs.GetInt("FPages9348759", 0);
        Debug.Log("FromPages:" + FromPages);

        MSGCounter = PlayerPrefs.GetInt("MSG1006500", 0);
        Debug.Log("MSGCounter: "+MSGCounter);
        // Fewer than nine story steps seen: the story resumes at the saved step after one second,
        // with the hotel visible. Otherwise, unless FromPages is 1, the hotel shows for two
        // seconds before HideHotel switches to the background and music.
        if (MSGCounter < 9)
        {
            Invoke("StoryInvoke", 1f);
            Hotel.SetActive(true);
        }else if(FromPages == 0)
        {
            Hotel.SetActive(true);
            Invoke("HideHotel", 2f);
        }

        // With FromPages 1 the hotel is skipped and the background and music start at once; an
        // unfinished story still runs on top of them.
        if (FromPages == 1)
        {
            BGCover.SetActive(true);
            PlayLoop(audSource, IntroMusicSound, true);
            FromPages = 0;
            PlayerPrefs.SetInt("FPages9348759", FromPages);
        }

        updateChecker = PlayerPrefs.GetInt("Updt87643593", 0);

        // New players start with 120 coins; the score is shown out of 25 and also drives the
        // slider.
        coin = PlayerPrefs.GetInt("s1e2l759", 120);
        CoinTXT.text = coin.ToString();

        score = PlayerPrefs.GetInt("s1C2o115000", 0);
        ScoreTXT.text = score + "/25";
        ScoreSlider.value = score;

        energy = PlayerPrefs.GetInt("E1g2r956", 100);
        energyTXT.text = energy + "/100";



        //----- Calcule Energy -----

        energy = PlayerPrefs.GetInt("E1g2r956", 100);
        energyTXT.text = energy + "/100";

        // Same minute-based catch-up as OnApplicationPause; see the worked example there.
        StartTime = Convert.ToInt64(PlayerPrefs.GetString("strt4587Tim", (DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond).ToString()));
        differenceTime = (DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond) - StartTime;
        int minutesPassed = (int)(differenceTime / 60000);
        energy += minutesPassed;
        energyTXT.text = energy + "/100";
        PlayerPrefs.SetInt("E1g2r956", energy);
        if (energy >= 100)
        {
            energy = 100;
            energyTXT.text = energy + "/100";
            energyTimerTXT.fontSize = 30;
            energyTimerTXT.color = Color.green;
            energyTimerTXT.text = "ﺖﺳﺍ ﻞﻣﺎﮐ ﯼﮊﺮﻧﺍ";
            PlayerPrefs.SetInt("E1g2r956", energy);
        }

        if (differenceTime > 60000)
        {
            StartTime += minutesPassed*60000L;
            PlayerPrefs.SetString("strt4587Tim", StartTime.ToString());
        }




        // The purchase animation stays hidden until BuyEnergy switches it on.
        EnergyIconsAnime.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {

        // Below the cap the label counts down the current minute; at or above it, energy is
        // clamped to 100 and saved every frame.
        if (energy < 100)
        {
            differenceTime = (DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond) - StartTime;
            // Integer division of the millisecond values gives whole seconds: differenceTime 15500
            // gives 44500 / 1000 = 44, shown as 00:44; there is no zero padding, so 5 seconds
            // reads 00:5.
            energyTimer = (60000 - differenceTime) / 1000;
            energyTimerTXT.text = "00:" + energyTimer;
            energyTimerTXT.fontSize = 40;
            energyTimerTXT.color = new Color(0, 0.243f, 0.376f);
            // Crossing a full minute adds one point; the next minute then restarts from the
            // current time rather than from StartTime plus 60000.
            if (differenceTime > 60000)
            {
                energy += 1;
                energyTXT.text = energy + "/100";
                PlayerPrefs.SetInt("E1g2r956", energy);
                if (energy < 100)
                {
                    StartTime = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
                    PlayerPrefs.SetString("strt4587Tim", StartTime.ToString());
                    // SetTime and its saved copy record 1 while a countdown is running and 0 once
                    // energy is full.
                    SetTime = 1;
                    PlayerPrefs.SetInt("Set2T666", 1);
                }
                else
                {
                    energyTimerTXT.text = "ﺖﺳﺍ ﻞﻣﺎﮐ ﯼﮊﺮﻧﺍ";
                    SetTime = 0;
                    PlayerPrefs.SetInt("Set2T666", 0);
                }
            }
            
        }else if(energy >= 100)
        {
            energy = 100;
            energyTXT.text = energy + "/100";
            energyTimerTXT.fontSize = 30;
            energyTimerTXT.color = Color.white;
            energyTimerTXT.text = "ﺖﺳﺍ ﻞﻣﺎﮐ ﯼﮊﺮﻧﺍ";
            PlayerPrefs.SetInt("E1g2r956", energy);
        }


        // Requires state 0, so Escape is ignored while the tutorial overlay is up (state 20).
        if (Input.GetKeyDown(KeyCode.Escape) && state == 0)
        {
            ExitDialog.SetActive(true);
        }
    }

    //*-*-*-*-*-*-*-*- Start GAME -*-*-*-*-*-*-*-*
    public void StartMainGame()
    {
        // Both entry points load the map scene by name and play the tap sound; the scene must be
        // listed in the build settings.
        SceneManager.LoadScene("map");
        PlaySound(ButtonTap);
    }

    public void StartGame2()
    {
        SceneManager.LoadScene("map");
        PlaySound(ButtonTap);
    }

    /// <summary>
    /// Shows one story step. It sets the text and calls WhichPeople, whose first argument (1 or 2)
    /// picks the speaker and whose second (1 to 3) picks the face. Steps 0 and 1 also drive the
    /// tutorial hint. Step 9 ends the story by closing the box and the hotel and starting the
    /// music. Values outside 0 to 9 match no case, so the box opens with empty text.
    /// </summary>
    public void PeopleMSG(int MSGCounterTemp)
    {
        MSGCounter = MSGCounterTemp;
        MSGBOX.SetActive(true);
        string tempStr = string.Empty;

        switch (MSGCounter)
        {
            case 0:
                tempStr = Fa.faConvert("وقتی پدربزرگم زنده بود  \n تمام بچگیم توی این هتل گذشت");
                WhichPeople(1, 3);
                // Step 0 opens the hint after 1.3 seconds and step 1 calls GameDescGo at once; the
                // saved hint step decides whether each call shows or closes the overlay.
                Invoke("GameDescGo", 1.3f);
                break;

            case 1:
                tempStr = Fa.faConvert("اینجا همیشه جای عجیبی بود...");
                WhichPeople(1, 2);
                GameDescGo();
                break;

            case 2:
                tempStr = Fa.faConvert("حالا چی عزیزم ؟ میخوای باهاش چیکار کنی؟");
                WhichPeople(2, 1);
                break;

            case 3:
                tempStr = Fa.faConvert("میخوام اینجا رو به بهترین شکل بازسازی کنم");
                WhichPeople(1, 3);
                break;

            case 4:
                tempStr = Fa.faConvert("آشپز جدید هتل در خدمتگزاری حاضره");
                WhichPeople(2, 2);
                break;

            case 5:
                tempStr = Fa.faConvert("قراره کلی هیولا به این هتل بیاد \n و ما ازشون پذیرایی کنیم");
                WhichPeople(1, 1);
                break;

            case 6:
                tempStr = Fa.faConvert("اول باید یکی از اتاق ها رو آماده کنیم");
                WhichPeople(1, 2);
                break;

            case 7:
                tempStr = Fa.faConvert("کیان! من یه خرده میترسم اینجا مرموزه");
                WhichPeople(2, 3);
                break;

            case 8:
                tempStr = Fa.faConvert("نگران نباش من اینجام!");
                WhichPeople(1, 1);
                break;

             case 9:
                MSGBOX.SetActive(false);
                Hotel.SetActive(false);
                BGCover.SetActive(true);
                PlayLoop(audSource, IntroMusicSound, true);
                Debug.Log("Play Music");
                break;
        }
        MSGTextBox.text = tempStr;
    }

    /// <summary>
    /// The step is advanced and saved before it is displayed, so quitting mid-story resumes at the
    /// next line; once the saved step reaches 9, Start no longer replays the story.
    /// </summary>
    public void StoryGo()
    {
        MSGCounter++;
        PlayerPrefs.SetInt("MSG1006500", MSGCounter);
        PeopleMSG(MSGCounter);
        Debug.Log("MSGCounter: " + MSGCounter);
    }

    /// <summary>
    /// people 1 shows the man's face and label and hides the woman's, and 2 does the reverse.
    /// WhichFace 1 to 3 activates that child of the face and hides the other two, so each face
    /// needs at least three children. Any other value leaves the faces as they were.
    /// </summary>
    private void WhichPeople(int people, int WhichFace)
    {
        switch (people)
        {
            case 1:
                ManFace.SetActive(true);
                WomanFace.SetActive(false);
                LabelMan.SetActive(true);
                LabelWoman.SetActive(false);

                if(WhichFace == 1)
                {
                    ManFace.transform.GetChild(0).gameObject.SetActive(true);
                    ManFace.transform.GetChild(1).gameObject.SetActive(false);
                    ManFace.transform.GetChild(2).gameObject.SetActive(false);
                }else if(WhichFace == 2)
                {
                    ManFace.transform.GetChild(1).gameObject.SetActive(true);
                    ManFace.transform.GetChild(0).gameObject.SetActive(false);
                    ManFace.transform.GetChild(2).gameObject.SetActive(false);
                }else if(WhichFace == 3)
                {
                    ManFace.transform.GetChild(2).gameObject.SetActive(true);
                    ManFace.transform.GetChild(1).gameObject.SetActive(false);
                    ManFace.transform.GetChild(0).gameObject.SetActive(false);
                }

                break;

            case 2:
                ManFace.SetActive(false);
                WomanFace.SetActive(true);
                LabelMan.SetActive(false);
                LabelWoman.SetActive(true);

                if (WhichFace == 1)
                {
                    WomanFace.transform.GetChild(0).gameObject.SetActive(true);
                    WomanFace.transform.GetChild(1).gameObject.SetActive(false);
                    WomanFace.transform.GetChild(2).gameObject.SetActive(false);
                }
                else if (WhichFace == 2)
                {
                    WomanFace.transform.GetChild(1).gameObject.SetActive(true);
                    WomanFace.transform.GetChild(0).gameObject.SetActive(false);
                    WomanFace.transform.GetChild(2).gameObject.SetActive(false);
                }
                else if (WhichFace == 3)
                {
                    WomanFace.transform.GetChild(2).gameObject.SetActive(true);
                    WomanFace.transform.GetChild(1).gameObject.SetActive(false);
                    WomanFace.transform.GetChild(0).gameObject.SetActive(false);
                }
                break;

            

        }
    }

    /// <summary>
    /// Target of the one-second Invoke in Start; shows the story at the saved step.
    /// </summary>
    private void StoryInvoke()
    {
        PeopleMSG(MSGCounter);
    }

    /// <summary>
    /// Invoked two seconds after Start once the story is finished; swaps the hotel for the
    /// background and starts the looping music.
    /// </summary>
    private void HideHotel()
    {
        Hotel.SetActive(false);
        BGCover.SetActive(true);
        PlayLoop(audSource, IntroMusicSound, true);
    }

    public void ExitGame()
    {
        Application.Quit();
    }
    public void ResumeGame()
    {
        ExitDialog.SetActive(false);
    }

    /// <summary>
    /// Trades 900 coins for a full refill. At full energy it does nothing, and without enough coins
    /// it opens the coin shop through the object named "Game Manager intro", which must carry a
    /// Shop component. The energy label is not set here; Update's at-cap branch refreshes it on the
    /// next frame.
    /// </summary>
    public void BuyEnergy()
    {
        if(coin >= 900 && energy < 100)
        {
            coin -= 900;
            CoinTXT.text = coin.ToString();
            energy = 100;
            PlayerPrefs.SetInt("s1e2l759", coin);
            PlayerPrefs.SetInt("E1g2r956", energy);
            EnergyIconsAnime.SetActive(true);
        }else if (coin < 900 && energy < 100)
        {
            GameObject.Find("Game Manager intro").GetComponent<Shop>().ShowShopCoin();
        }
    }

    /// <summary>
    /// Steps through a saved tutorial stage. Stage 0 shows the hand overlay, and GameDescribe then
    /// saves stage 1. Stage 1 closes the overlay and saves stage 2, and later stages only close it.
    /// On a first run, story step 0 opens the hint and step 1 closes it.
    /// </summary>
    public void GameDescGo()
    {
        whichDesc = PlayerPrefs.GetInt("0Desc98467int00", 0);

        if (whichDesc == 0)
        {
            GameDescribe(false, Fa.faConvert(string.Empty), new Vector2(0, 0), new Vector2(-2, -6.3f), true, new Vector2(0, 0), false);
        }else if(whichDesc == 1)
        {
            state = 0;
            DialogDesc.SetActive(false);
            whichDesc += 1;
            PlayerPrefs.SetInt("0Desc98467int00", whichDesc);
            Debug.Log(whichDesc);
        }else
        {
            state = 0;
            DialogDesc.SetActive(false);
            Debug.Log(whichDesc);
        }
    }

    /// <summary>
    /// Must follow GameDescGo, which loads whichDesc from PlayerPrefs before this increments and
    /// saves it. It sets state 20 to block the exit dialog and rebinds the animator so its triggers
    /// replay from the start. It places the text box and hand in world space and the mask in local
    /// space, and uses DialogDesc's first child as the mask toggle.
    /// </summary>
    private void GameDescribe(bool ShowMSG, string whichMSG, Vector2 whichPos, Vector2 HandPos,bool ShowHand, Vector2 MaskPos, bool MaskBool)
    {
        state = 20;
        DialogDesc.SetActive(true);
        DialogDesc.GetComponent<Animator>().Rebind();
        DescTextBOX.transform.position = whichPos;

        MaskDesc.transform.localPosition = MaskPos;

        if (ShowHand)
        {
            Hand.SetActive(true);
            Hand.transform.position = HandPos;
            DialogDesc.GetComponent<Animator>().SetTrigger("handIcon");
        }
        else
        {
            Hand.SetActive(false);
        }

        if (ShowMSG)
        {
            DescTextBOX.SetActive(true);
            DialogDesc.GetComponent<Animator>().SetTrigger("dialogDescTXT");
        }
        else
        {
            DescTextBOX.SetActive(false);
        }

        if (MaskBool)
        {
            DialogDesc.transform.GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            DialogDesc.transform.GetChild(0).gameObject.SetActive(false);
        }

        whichDesc += 1;
        PlayerPrefs.SetInt("0Desc98467int00", whichDesc);
        Debug.Log(whichDesc);
    }

    /// <summary>
    /// PlayOneShot layers the tap over the looping music on the same source without replacing its
    /// clip.
    /// </summary>
    private void PlaySound(AudioClip soundClip)
    {
        audSource.PlayOneShot(soundClip);
    }

    public void PlayButton()
    {
        PlaySound(ButtonTap);
    }

    /// <summary>
    /// Setting loop and clip before Play restarts the given source with the new clip from its
    /// beginning.
    /// </summary>
    void PlayLoop(AudioSource WhichSource, AudioClip soundClip, bool Temploop)
    {
        WhichSource.loop = Temploop;
        WhichSource.clip = soundClip;
        WhichSource.Play();
    }

    void StopSound(AudioSource WhichSource)
    {
        // Stops whatever clip the given source is playing, including a looping one.
        WhichSource.Stop();
    }
}
