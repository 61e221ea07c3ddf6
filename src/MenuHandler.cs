/*
 * Runs the main menu scene of a Ludo game: each public method is a UI callback that shows or hides
 * panels, plays a click sound through SoundsManager.instance, and records the chosen game setup in
 * PlayerPrefs. The setup travels to the "MAIN" scene through the keys GameType, NoOfPlayers,
 * PlayerColor and player1name to player4name, which Start partly resets on every visit. Coins are
 * read and changed through ScoreManager.instance, and reward video availability is checked through
 * AdmobManager.instance. Exit, rating, sharing and video playback are handed to static methods of
 * a native Android Java class, while motion uses LeanTween and runtime-built legacy animation
 * clips.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;


public class MenuHandler : MonoBehaviour {
    //global variable
    private string shareHeader = "LUDO Game";
    private string playLink = "https://play.google.com/store/apps/details?id=APP_ID_PLACEHOLDER";
    private string appLink = "https://itunes.apple.com/app/idAPP_ID_PLACEHOLDER";
    public GameObject panelMain;
    public GameObject panelSelectionParent;
    public GameObject panelPlayer2Selection;
    public GameObject panelPlayer3Selection;
    public GameObject panelPlayerColorSelection;
    public GameObject panelSetting;
    public GameObject panelRules;
    /// <summary>
    /// Its child Text is switched between "RULES" and "CLOSE" by Rules and Back, so the label
    /// always says what the next press will do.
    /// </summary>
    public Button rulesButton;
    public GameObject extraInfoPanel;
    public GameObject updateDialogPanel;
    public GameObject comingSoonPanel;
    public GameObject comingSoonPanelChild;
    public Image musicImage;
    public Image soundImage;
    public Sprite soundOffSprite;
    public Sprite soundOnSprite;
    public Sprite musicOffSprite;
    public Sprite musicOnSprite;

    [Header("Animated Elements")]
    public GameObject colorSelectionPanel;
    public GameObject player2Selection;

    [Header("Score")]
    public Text scoreText;
    public Text scoreCollectionText;
    public Text scoreCollectionMainText;
    public GameObject scoreCollectionPanel;
    public GameObject scoreCollectionChildPanel;
    public Button moreButton;

    [Header("Escape")]
    public GameObject escapePanel;
    public GameObject escapeChildPanel;

    [Header("Score Effect")]
    public RectTransform startRectTransform;
    public RectTransform stopRectTransform;
    public RectTransform parentRect;
    public Image imagePrefab;

    [Header("Coin Panel")]
    public GameObject coinPanel;
    public GameObject coinChildPanel;
    public Text textAds;
    public Button adsButton;

    [Header("Setting Buttons Anim")]
    public Button musicButton;
    public Button soundButton;
    public RectTransform musicStopRect;
    public RectTransform soundStopRect;
    public RectTransform baseRectPosition;

    [Header("Anim Effects")]
    public RectTransform moreCoinButtonRectTransform;

    [Header("Reward")]
    public GameObject rewardPanel;
    public RectTransform startAnimRect;
    public RectTransform stopAnimRect;
    public RectTransform rewardParentPanel;
    public Text rewardCoinText;


    [Header("Firebase")]
    public Text text_updateNote;
    public GameObject panelUpdateDialog;
    public Button closeButton;
    public Button updateButton;

    [Header("Player name selection")]
    public GameObject panel2p;
    public GameObject panel3p;
    public GameObject panel4p;
    public Button button2p;
    public Button button3p;
    public Button button4p;
    public InputField input2_1;
    public InputField input2_2;
    public InputField input3_1;
    public InputField input3_2;
    public InputField input3_3;
    public InputField input4_1;
    public InputField input4_2;
    public InputField input4_3;
    public InputField input4_4;

    [Header("Other")]
    public GameObject dailyBonusPanel;
    /// <summary>
    /// While true, Back leaves coinPanel open. VideoSkipped, StartCoinAnim and ScoreIncreasEffect
    /// set it back to false.
    /// </summary>
    public bool isVideoOngoing = false;


    private void Awake() {
    }

    // Use this for initialization
    void Start() {
        // Runs before anything reads the setup, so every visit to the menu starts at two players
        // playing red, whatever the last game used. GameType is not reset here and keeps its last
        // stored value until a mode button is pressed.
        InitializSelection();
        // Applies the saved music and sound choices to both the setting icons and SoundsManager
        // once per scene load.
        InitializeMusicAndSound();

        //Set all default state
        panelSelectionParent.SetActive(false);
        panelPlayer2Selection.SetActive(false);
        panelPlayer3Selection.SetActive(false);
        panelPlayerColorSelection.SetActive(false);
        comingSoonPanel.SetActive(false);
        panel3p.SetActive(false);
        panel4p.SetActive(false);
        extraInfoPanel.SetActive(false);
        panelRules.SetActive(false);
        panelSetting.SetActive(false);
        escapePanel.SetActive(false);
        scoreCollectionPanel.SetActive(false);
        coinPanel.SetActive(false);
        rewardPanel.SetActive(false);
        moreButton.gameObject.SetActive(false);

        // button2p keeps its outline, so the highlighted button agrees with the default player
        // count.
        button3p.GetComponent<Outline>().enabled = false;
        button4p.GetComponent<Outline>().enabled = false;


        //Score Initializetion
        scoreText.text = PlayerPrefs.GetInt("ludomainscore").ToString();

        // Starts an endless pulse on the more-coins button for as long as the scene is open.
        UIRectScaleAnimations(moreCoinButtonRectTransform);
    }

    // Update is called once per frame
    void Update() {
        // The back key is handled only on Android. GetKeyDown is true for a single frame per
        // press, so one press calls Escape once.
        if (Input.GetKeyDown(KeyCode.Escape) && Application.platform == RuntimePlatform.Android) {
            Escape();
        }
    }

    public void Escape() {
        // Nothing happens while the escape panel is already showing.
        if (escapePanel.activeSelf == false) {
            // With no overlay open, the back key hands off to the native "viewExit" call. Any open
            // overlay is closed by Back instead. A new panel that is left out of this check would
            // make the back key exit from that panel instead of closing it.
            if (!panelSelectionParent.activeSelf && !panelPlayer2Selection.activeSelf && !panelPlayer3Selection.activeSelf && !panelPlayerColorSelection.activeSelf &&
                !panelSetting.activeSelf && !scoreCollectionPanel.activeSelf && !coinPanel.activeSelf && !panelSetting.activeSelf && !updateDialogPanel.activeSelf && !comingSoonPanel.activeSelf && !extraInfoPanel.activeSelf && !panelUpdateDialog.activeSelf && !dailyBonusPanel.activeSelf) {
                AndroidJavaClass obj = new AndroidJavaClass("com.tallazo.renretia.RalvaRel");
                obj.CallStatic("viewExit");
                SoundsManager.instance.PlayUIButtonClickSound();
            }
            else {
                Back();
            }
        }
    }


    /// <summary>
    /// For initial selection
    /// </summary>
    public void InitializSelection() {
        // These are also the values used when the player leaves the toggles untouched.
        PlayerPrefs.SetString("PlayerColor","R");
        PlayerPrefs.SetInt("NoOfPlayers", 2);
    }

    /// <summary>
    /// Start button will show playr selection
    /// type:no of player selection
    /// </summary>
    public void WithComputer() {
        SoundsManager.instance.PlayUIButtonClickSound();
        // PlayGame charges the 100-coin entry fee only when GameType is 1.
        PlayerPrefs.SetInt("GameType", 1); //1:single
        panelSelectionParent.SetActive(true);
        panelPlayer2Selection.SetActive(true);
        // Requires an Animation component on player2Selection, because AnimationPopUpPanel adds
        // its clip to that component.
        AnimationPopUpPanel(player2Selection);
    }

    /// <summary>
    /// Shows the local multiplayer selection panel
    /// </summary>
    public void LocalMultiplayer() {
        SoundsManager.instance.PlayUIButtonClickSound();
        // This path opens panelPlayer3Selection, plays no pop-up animation, and finishes in
        // LocalMPlayerNext.
        PlayerPrefs.SetInt("GameType", 2); //2:multi
        panelSelectionParent.SetActive(true);
        panelPlayer3Selection.SetActive(true);
    }

    public void OnlineMultiplayer() {
        SoundsManager.instance.PlayUIButtonClickSound();
        // OnlineMultiplayer and PlayWithFriends open the same coming-soon pop-up, which Back or
        // CloseComingSoonPanel hides again.
        comingSoonPanel.SetActive(true);
        AnimationPopUpPanel(comingSoonPanelChild);
    }

    public void PlayWithFriends() {
        SoundsManager.instance.PlayUIButtonClickSound();
        comingSoonPanel.SetActive(true);
        AnimationPopUpPanel(comingSoonPanelChild);
    }

    /// <summary>
    /// Two players selection
    /// </summary>
    public void TwoPlayer(bool value) {
        // A Toggle callback also fires with false when that toggle is turned off. Ignoring false
        // keeps the deselected toggle from overwriting the value written by the one just selected.
        if(value) {
            SoundsManager.instance.PlayToggleClickSound();
            PlayerPrefs.SetInt("NoOfPlayers", 2);
        }
    }

    /// <summary>
    /// Three players selection
    /// </summary>
    public void ThreePlayer(bool value) {
        if (value) {
            SoundsManager.instance.PlayToggleClickSound();
            PlayerPrefs.SetInt("NoOfPlayers", 3);
        }
    }

    /// <summary>
    /// Four players selection
    /// </summary>
    public void FourPlayer(bool value) {
        if (value) {
            SoundsManager.instance.PlayToggleClickSound();
            PlayerPrefs.SetInt("NoOfPlayers", 4);
        }
    }

    /// <summary>
    /// Each of TwoP, ThreeP and FourP enables exactly one outline and activates exactly one name
    /// panel. This keeps the highlight, the visible inputs and NoOfPlayers in agreement.
    /// </summary>
    public void TwoP(){
        SoundsManager.instance.PlayToggleClickSound();
        PlayerPrefs.SetInt("NoOfPlayers", 2);
        button3p.GetComponent<Outline>().enabled = false;
        button4p.GetComponent<Outline>().enabled = false;
        button2p.GetComponent<Outline>().enabled = true;

        panel2p.SetActive(true);
        panel3p.SetActive(false);
        panel4p.SetActive(false);
    }

    public void ThreeP() {
		SoundsManager.instance.PlayToggleClickSound();
        PlayerPrefs.SetInt("NoOfPlayers", 3);
        button2p.GetComponent<Outline>().enabled = false;
        button4p.GetComponent<Outline>().enabled = false;
        button3p.GetComponent<Outline>().enabled = true;

        panel2p.SetActive(false);
        panel3p.SetActive(true);
        panel4p.SetActive(false);
    }

    public void FourP() {
		SoundsManager.instance.PlayToggleClickSound();
        PlayerPrefs.SetInt("NoOfPlayers", 4);
        button2p.GetComponent<Outline>().enabled = false;
        button3p.GetComponent<Outline>().enabled = false;
        button4p.GetComponent<Outline>().enabled = true;

        panel2p.SetActive(false);
        panel3p.SetActive(false);
        panel4p.SetActive(true);
    }

    /// <summary>
    /// Local games always store red as PlayerColor, whatever the color toggles held.
    /// </summary>
    public void LocalMPlayerNext() {
        PlayerPrefs.SetString("PlayerColor","R");
        // Only the names for the chosen count are written. For example, with 3 players,
        // player4name keeps whatever an earlier game stored. Empty inputs are stored as empty
        // strings. Any other count writes no names, but the scene still loads.
        if (PlayerPrefs.GetInt("NoOfPlayers") == 2) {
            PlayerPrefs.SetString("player1name", input2_1.text);
            PlayerPrefs.SetString("player2name", input2_2.text);
        }
        else if (PlayerPrefs.GetInt("NoOfPlayers") == 3) {
            PlayerPrefs.SetString("player1name", input3_1.text);
            PlayerPrefs.SetString("player2name", input3_2.text);
            PlayerPrefs.SetString("player3name", input3_3.text);
        }
        else if (PlayerPrefs.GetInt("NoOfPlayers") == 4) {
            PlayerPrefs.SetString("player1name", input4_1.text);
            PlayerPrefs.SetString("player2name", input4_2.text);
            PlayerPrefs.SetString("player3name", input4_3.text);
            PlayerPrefs.SetString("player4name", input4_4.text);
        }
        SceneManager.LoadScene("MAIN");
    }

    /// <summary>
    /// User Color selection
    /// </summary>
    public void _SelectRedPlayer(bool value) {
        // Same off-event filter as the player-count toggles. The color is stored as the single
        // letter R, Y, G or B.
        if(value) {
            SoundsManager.instance.PlayToggleClickSound();
            PlayerPrefs.SetString("PlayerColor","R");
        }
    }
    public void _SelectYellowPlayer(bool value) {
        if (value) {
            SoundsManager.instance.PlayToggleClickSound();
            PlayerPrefs.SetString("PlayerColor", "Y");
        }
    }
    public void _SelectGreenPlayer(bool value) {
        if (value) {
            SoundsManager.instance.PlayToggleClickSound();
            PlayerPrefs.SetString("PlayerColor", "G");
        }
    }
    public void _SelectBluePlayer(bool value) {
        if (value) {
            SoundsManager.instance.PlayToggleClickSound();
            PlayerPrefs.SetString("PlayerColor", "B");
        }
    }

    public void PlayGame() {
        SoundsManager.instance.PlayUIButtonClickSound();

        // For example, with 250 coins the panel announces the fee, the score drops to 150 at once,
        // and the game loads a second later. With 99 coins the panel shows moreButton instead and
        // no game starts. Any other GameType starts at once with no charge.
        if(PlayerPrefs.GetInt("GameType") == 1) {
            if(ScoreManager.instance.GetCurrentScore() >= 100) {
                scoreCollectionMainText.text = "100 coins will be collected";
                scoreCollectionPanel.SetActive(true);
                moreButton.gameObject.SetActive(false);
                AnimationPopUpPanel(scoreCollectionChildPanel);
                SoundsManager.instance.PlayUIButtonClickSound();

                scoreCollectionText.gameObject.SetActive(false);
                // Invoke finds the method by its string name, so renaming StartGame would silently
                // stop the delayed load. The fee below is taken immediately, not after the delay.
                Invoke("StartGame",1);
                ScoreManager.instance.DecreaseCurrentScore(100);
                scoreText.text = ScoreManager.instance.GetCurrentScore().ToString();
            }
            else {
                scoreCollectionMainText.text = "You don't have sufficient coins, watch video and earn 100 coin";
                scoreCollectionPanel.SetActive(true);
                moreButton.gameObject.SetActive(true);
                AnimationPopUpPanel(scoreCollectionChildPanel);
                SoundsManager.instance.PlayUIButtonClickSound();
                Debug.Log("ALERT : Not have sufficient coins");
            }
        }
        else {
            StartGame();
        }
    }

    /// <summary>
    /// Counts the displayed score down by one per step for 101 steps, with i running from 0 to 100.
    /// Each step spawns a coin image that flies from startRectTransform to stopRectTransform. A
    /// 0.005 s wait is shorter than a frame, so there is about one step per frame, and the real
    /// deduction of 100 happens after the loop.
    /// </summary>
    IEnumerator ScoreDecreaseEffect() {
        int tempScore = ScoreManager.instance.GetCurrentScore();
        for(int i = 0; i < 101; i++) {
            scoreText.text = tempScore.ToString();
            tempScore -= 1;
            Image temp = Instantiate(imagePrefab,startRectTransform.localPosition,imagePrefab.rectTransform.localRotation);
            temp.rectTransform.SetParent(parentRect, false);
            LeanTween.move(temp.rectTransform, stopRectTransform.localPosition, 0.2f);
            scoreCollectionText.text = i.ToString();
            SoundsManager.instance.PlayCoinSound();
            yield return new WaitForSeconds(0.005f);
        }
        ScoreManager.instance.DecreaseCurrentScore(100);
    }

    public void StartGame() {
        // Overwrites all four names with fixed labels, so the computer game never uses the names
        // typed in the local multiplayer inputs.
        PlayerPrefs.SetString("player1name", "You");
        PlayerPrefs.SetString("player2name", "Computer1");
        PlayerPrefs.SetString("player3name", "Computer2");
        PlayerPrefs.SetString("player4name", "Computer3");
        SceneManager.LoadScene("MAIN");
    }


    public void Info() {
        extraInfoPanel.SetActive(true);
    }

    /// <summary>
    /// Closes the extra info panel
    /// </summary>
    public void CloseRulesPanel() {
        extraInfoPanel.SetActive(false);
    }

    #region Coin Panel
    /// <summary>
    /// Show "more coin panel"
    /// </summary>
    public void Coin() {
        // Closes the insufficient-coins panel so this pop-up replaces it when the player arrives
        // through moreButton. A leftover reward panel from an earlier video is hidden too.
        if(scoreCollectionPanel.activeSelf) {
            scoreCollectionPanel.SetActive(false);
        }
        rewardPanel.SetActive(false);
        coinPanel.SetActive(true);
        coinChildPanel.SetActive(true);
        AnimationPopUpPanel(coinChildPanel);
        SoundsManager.instance.PlayUIButtonClickSound();
        // The button state reflects only whether a rewarded video is loaded at the moment the
        // panel opens.
        if (AdmobManager.instance.IsRewardVideoAdLoaded()) {
            textAds.text = "Watch video and earn 100 coins";
            adsButton.interactable = true;
        }
        else {
            textAds.text = "There is no video available at this time";
            adsButton.interactable = false;
        }
    }

    /// <summary>
    /// Swaps the coin pop-up content for the reward panel, then grants the coins through
    /// StartCoinAnim.
    /// </summary>
    public void RewardLudoUser() {
        rewardPanel.SetActive(true);
        coinChildPanel.SetActive(false);
        StartCoinAnim();
    }

    public void VideoSkipped() {
        isVideoOngoing = false;
        // Availability is checked again, so the ads button reflects whether another video is ready
        // after the skip.
        if (AdmobManager.instance.IsRewardVideoAdLoaded()) {
            textAds.text = "Watch video and earn 100 coins";
            adsButton.interactable = true;
        }
        else {
            textAds.text = "There is no video loaded at this time";
            adsButton.interactable = false;
        }
    }
    /// <summary>
    /// Watch video and earn coins
    /// </summary>
    public void WatchVideoAd() {
        // With no network, no video is requested and the native side is called with the "checknet"
        // argument instead.
        if (Application.internetReachability == NetworkReachability.NotReachable) {
            AndroidJavaClass obj = new AndroidJavaClass("com.tallazo.renretia.RalvaRel");
            obj.CallStatic("viewShowAd", "checknet");
        } else {
            AndroidJavaClass obj = new AndroidJavaClass("com.tallazo.renretia.RalvaRel");
            obj.CallStatic("viewShowVideo");
            // No coins are added here: the native side calls RewardLudoUser when the video is
            // watched to the end, or VideoSkipped when it is not.
        }
    }

    

    public void StartCoinAnim() {
        List<Image> temps = new List<Image>();
        // The 13 images are only decoration; the grant below is always 100 coins. Instantiate
        // places each coin at a random point within 60 units of the origin. SetParent with false
        // keeps that offset as its local position, so the coins scatter around the reward panel's
        // pivot.
        for (int i = 0; i < 13; i++) {
            Image temp = Instantiate(imagePrefab, UnityEngine.Random.insideUnitCircle * 60, imagePrefab.rectTransform.localRotation);
            temp.rectTransform.SetParent(rewardParentPanel, false);
            temps.Add(temp);
        }
        for (int i = 0; i < temps.Count; i++) {
            // setDestroyOnComplete removes each coin when its 1 s flight ends. Clearing the list
            // afterwards only drops the references.
            LeanTween.move(temps[i].rectTransform, stopAnimRect.localPosition, 1f).setDestroyOnComplete(true);
        }
        SoundsManager.instance.PlayCoinCollectionSound();
        temps.Clear();
        ScoreManager.instance.IncreaseCurrentScore(100);
        scoreText.text = ScoreManager.instance.GetCurrentScore().ToString();
        isVideoOngoing = false;
    }


    /// <summary>
    /// Mirrors ScoreDecreaseEffect for rewards. rewardCoinText counts down from 100 to 0 while the
    /// score text counts up, and the stored score rises by 100 only after the loop.
    /// </summary>
    IEnumerator ScoreIncreasEffect() {
        int tempScore = ScoreManager.instance.GetCurrentScore();
        for (int i = 100; i >= 0; i--) {
            scoreText.text = tempScore.ToString();
            tempScore += 1;
            Image temp = Instantiate(imagePrefab, startAnimRect.localPosition, imagePrefab.rectTransform.localRotation);
            temp.rectTransform.SetParent(rewardParentPanel, false);
            LeanTween.move(temp.rectTransform, stopAnimRect.localPosition, 0.2f);
            rewardCoinText.text = i.ToString();
            SoundsManager.instance.PlayCoinSound();
            yield return new WaitForSeconds(0.005f);
        }
        ScoreManager.instance.IncreaseCurrentScore(100);
        isVideoOngoing = false;
    }
    #endregion

    /// <summary>
    /// For any panel button back
    /// </summary>
    public void Back() {
        SoundsManager.instance.PlayUIButtonClickSound();
        // The selection and score panels close unconditionally. coinPanel stays open during a
        // video so the reward can appear inside it.
        panelSelectionParent.SetActive(false);
        panelPlayer2Selection.SetActive(false);
        panelPlayer3Selection.SetActive(false);
        panelPlayerColorSelection.SetActive(false);
        scoreCollectionPanel.SetActive(false);
        if(!isVideoOngoing) {
            coinPanel.SetActive(false);
        }

        // If rules are open over the settings, the first back press closes only the rules, and a
        // second press closes the settings. The 0.3 s delay matches the button slide, so the panel
        // hides only after the buttons have moved back.
        if (panelSetting.activeSelf == true && panelRules.activeSelf == false) {
            SettingButtonCloseAnim();
            Invoke("CloseSettingPanelNow", 0.3f);
        }

        if (panelRules.activeSelf == true) {
            panelRules.SetActive(false);
            rulesButton.GetComponentInChildren<Text>().text = "RULES";
        }

        if (extraInfoPanel.activeSelf == true) {
            extraInfoPanel.SetActive(false);
        }

        if (comingSoonPanel.activeSelf == true) {
            comingSoonPanel.SetActive(false);
        }
    }

    /// <summary>
    /// Toggles the rules panel and keeps the button label in step with it.
    /// </summary>
    public void Rules() {
        if (panelRules.activeSelf == true) {
            panelRules.SetActive(false);
            rulesButton.GetComponentInChildren<Text>().text = "RULES";
        }
        else {
            panelRules.SetActive(true);
            rulesButton.GetComponentInChildren<Text>().text = "CLOSE";
        }
    }

    /// <summary>
    /// Next button for player selection and color selection
    /// </summary>
    public void Next() {
        // panelSelectionParent stays active, so the color selection appears inside the same parent
        // and Back still closes the whole flow.
        SoundsManager.instance.PlayUIButtonClickSound();
        panelPlayer2Selection.SetActive(false);
        panelPlayer3Selection.SetActive(false);
        panelPlayerColorSelection.SetActive(true);
        AnimationPopUpPanel(colorSelectionPanel);
    }

    public void OpenSettingPanel() {
        SoundsManager.instance.PlayUIButtonClickSound();
        // The panel is activated before the slide starts, so the buttons are visible while they
        // move out.
        panelSetting.SetActive(true);
        SettingButtonOpenAnim();
    }

    public void CloseSettingPanel() {
        SettingButtonCloseAnim();
        SoundsManager.instance.PlayUIButtonClickSound();
        // Same 0.3 s delay as in Back, matching the tween length in SettingButtonCloseAnim.
        Invoke("CloseSettingPanelNow",0.3f);
    }

    public void CloseSettingPanelNow() {
        panelSetting.SetActive(false);
    }

    public void RateGame() {
        Debug.Log("Rate Game");
        SoundsManager.instance.PlayUIButtonClickSound();
        AndroidJavaClass obj = new AndroidJavaClass("com.tallazo.renretia.RalvaRel");
        // Rating, sharing and liking are handled entirely by native calls. ShareGame and Like call
        // the same "viewShowMore" method.
        obj.CallStatic("viewRate");
    }

    public void ShareGame() {
        Debug.Log("Share Game");
        SoundsManager.instance.PlayUIButtonClickSound();
        AndroidJavaClass obj = new AndroidJavaClass("com.tallazo.renretia.RalvaRel");
        obj.CallStatic("viewShowMore");
    }

    public void Like() {
        AndroidJavaClass obj = new AndroidJavaClass("com.tallazo.renretia.RalvaRel");
        obj.CallStatic("viewShowMore");
    }

    #region Seeting Panel Music Sound Check
    //Music and sound initializetion
    public void InitializeMusicAndSound() {
        //Music intializetion
        if (PlayerPrefs.HasKey("music") == false) {
            // On first launch both settings default to on and are stored as 1. A stored value
            // other than 0 or 1 leaves the icon and the SoundsManager state untouched.
            musicImage.sprite = musicOnSprite;
            PlayerPrefs.SetInt("music", 1); //1:check
            SoundsManager.instance.MusicOn();
        } else if (PlayerPrefs.GetInt("music") == 0) {
            musicImage.sprite = musicOffSprite;
            PlayerPrefs.SetInt("music", 0); //0:not check
            SoundsManager.instance.MusicOff();
        } else if (PlayerPrefs.GetInt("music") == 1) {
            musicImage.sprite = musicOnSprite;
            PlayerPrefs.SetInt("music", 1);
            SoundsManager.instance.MusicOn();
        }

        //Sound intializetion
        if (PlayerPrefs.HasKey("sound") == false) {
            soundImage.sprite = soundOnSprite;
            PlayerPrefs.SetInt("sound", 1); //1:check
            SoundsManager.instance.SoundOn();
        } else if (PlayerPrefs.GetInt("sound") == 0) {
            soundImage.sprite = soundOffSprite;
            PlayerPrefs.SetInt("sound", 0); //0:not check
            SoundsManager.instance.SoundOff();
        } else if (PlayerPrefs.GetInt("sound") == 1) {
            soundImage.sprite = soundOnSprite;
            PlayerPrefs.SetInt("sound", 1); //1:check
            SoundsManager.instance.SoundOn();
        }
    }

    //When click on setting panel music, this function will call
    public void Music() {
        Debug.Log("Music");
        SoundsManager.instance.PlayUIButtonClickSound();
        // Only the values 0 and 1 are handled. Each press flips between them and updates the icon
        // and SoundsManager together.
        if (PlayerPrefs.GetInt("music") == 1) {
            musicImage.sprite = musicOffSprite;
            PlayerPrefs.SetInt("music", 0); //0:no check
            SoundsManager.instance.MusicOff();
        } else if (PlayerPrefs.GetInt("music") == 0) {
            musicImage.sprite = musicOnSprite;
            PlayerPrefs.SetInt("music", 1); // 1:check
            SoundsManager.instance.MusicOn();
        }
    }

    //When click on setting panel sound, this function will call
    public void Sound() {
        Debug.Log("Sound");
        SoundsManager.instance.PlayUIButtonClickSound();
        // Same flip as Music, applied to the sound key, icon and SoundsManager calls.
        if (PlayerPrefs.GetInt("sound") == 1) {
            soundImage.sprite = soundOffSprite;
            PlayerPrefs.SetInt("sound", 0); //0:no check
            SoundsManager.instance.SoundOff();
        } else if (PlayerPrefs.GetInt("sound") == 0) {
            soundImage.sprite = soundOnSprite;
            PlayerPrefs.SetInt("sound", 1);  //1:check
            SoundsManager.instance.SoundOn();
        }
    }
    #endregion


    public void Yes() {
        // Application.Quit has no effect in the Unity editor.
        Application.Quit();
    }
    public void No() {
        // Hides the exit confirmation and keeps the menu running.
        escapePanel.SetActive(false);
    }
    public void CloseComingSoonPanel() {
        comingSoonPanel.SetActive(false);
    }

    #region Animation methods
    /// <summary>
    /// Animating the panel with custom animation clip of the animation component.
    /// </summary>
    /// <param name="goAnim">The panel on which you want this animation to play.</param>
    public void AnimationPopUpPanel(GameObject goAnim) {
        // Each call builds a fresh legacy clip and plays it on the panel's Animation component,
        // which must exist. The x and y scales go 0 to 1.1 at 0.3 s, 0.9 at 0.4 s and settle at 1
        // at 0.5 s, giving an overshoot bounce; z scale is left as it was.
        var anim = goAnim.GetComponent<Animation>();
        var curveX = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.3f, 1.1f), new Keyframe(0.4f, 0.9f), new Keyframe(0.5f, 1f));
        var curveY = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.3f, 1.1f), new Keyframe(0.4f, 0.9f), new Keyframe(0.5f, 1f));
        var clip = new AnimationClip();
        clip.legacy = true;
        clip.SetCurve("", typeof(Transform), "localScale.x", curveX);
        clip.SetCurve("", typeof(Transform), "localScale.y", curveY);
        anim.AddClip(clip, clip.name);
        anim.Play(clip.name);
    }

    public void SettingButtonOpenAnim() {
        // Both buttons spring from the shared base position out to their own stop positions over
        // 0.3 s.
        LeanTween.move(musicButton.GetComponent<RectTransform>(), musicStopRect.localPosition, 0.3f).setEase(LeanTweenType.easeSpring);
        LeanTween.move(soundButton.GetComponent<RectTransform>(), soundStopRect.localPosition, 0.3f).setEase(LeanTweenType.easeSpring);
    }

    public void SettingButtonCloseAnim() {
        // Both buttons return to the same base position, where they stack until the panel opens
        // again.
        LeanTween.move(musicButton.GetComponent<RectTransform>(), baseRectPosition.localPosition, 0.3f).setEase(LeanTweenType.easeSpring);
        LeanTween.move(soundButton.GetComponent<RectTransform>(), baseRectPosition.localPosition, 0.3f).setEase(LeanTweenType.easeSpring);
    }

    public void UIRectScaleAnimations(RectTransform rectToAnimate) {
        float multiLier = 0.2f;
        // Grows each axis by a fixed 0.2 from the current scale. For example, a scale of 1 pulses
        // toward 1.2. setLoopCount(-1) makes the tween repeat without end.
        Vector3 addVector = new Vector3(rectToAnimate.localScale.x + multiLier,
            rectToAnimate.localScale.y + multiLier, rectToAnimate.localScale.z + multiLier);
        LeanTween.scale(rectToAnimate, addVector, 0.3f).setEase(LeanTweenType.easeInOutBack).setLoopCount(-1);
    }
    #endregion
}
