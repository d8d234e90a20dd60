/*
 * Runs the main menu page. Awake finds the page's buttons, texts and scroll views by hierarchy
 * path and registers the page for message names. Active and Hide attach and detach the global and
 * login listeners. Refresh redraws the coins, stars, level tiles, video reward panel, rank panel
 * and invite button. Leaderboard JSON strings arrive through OnMessage and are cached in
 * m_DataList and playerRankData before RefreshRank draws them. The free-coins video panel pairs a
 * watch count for the current date with a next-allowed time, and a coroutine counts down to that
 * time and then redraws the panel.
 */
using FruitGarden;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TinyTeam.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class GameMainPage : GamePage
{
    private Button btn_connect;
    private HeadImage headImage;
    private Button btn_settings;
    private Button btn_freecoins;
    private Text tex_watchVideoTimes;
    private Text tex_watchVideoRewardCoins;
    private Button btn_watchVideo;
    private Transform btn_watchVideoTime;
    private Text tex_watchVideoTime;
    private Text coinsText;
    private Text starsText;
    public bool hasLogin = false;
    /// <summary>
    /// Leaderboard rows from the last LOAD_LEADERBOARD_HIGH_LEVELS message. While this is null,
    /// RefreshRank leaves the unconnected panel in place.
    /// </summary>
    List<RankItemData> m_DataList;
    /// <summary>
    /// Fixed task definitions, built once with the page. They are handed to the task scroll view
    /// each time the bottom bar switches to page index 4.
    /// </summary>
    List<TaskData> tasklist = new List<TaskData>
    {
        new TaskData(10001 , TaskType.PassLevel , 20 , 20),
        new TaskData(10002 , TaskType.PassLevel , 40 , 25),
        new TaskData(10003 , TaskType.PassLevel , 60 , 30),
        new TaskData(10004 , TaskType.PassLevel , 80 , 35),
        new TaskData(10005 , TaskType.PassLevel , 100 , 40),
        new TaskData(10006 , TaskType.PassLevel , 120 , 45),
        new TaskData(10007 , TaskType.PassLevel , 140 , 50),
        new TaskData(10008 , TaskType.PassLevel , 160 , 55),
        new TaskData(10009 , TaskType.PassLevel , 180 , 60),
        new TaskData(20001 , TaskType.DestroyItem , 500 , 20 , new BaseItemData(0,0,1)),
        new TaskData(20002 , TaskType.DestroyItem , 1000 , 40 , new BaseItemData(0,0,1)),
        new TaskData(20003 , TaskType.DestroyItem , 2000 , 70 , new BaseItemData(0,0,1)),
        new TaskData(20004 , TaskType.DestroyItem , 10 , 30 , new BaseItemData(8,0,1)),
        new TaskData(20005 , TaskType.DestroyItem , 30 , 40 , new BaseItemData(8,0,1)),
        new TaskData(20006 , TaskType.DestroyItem , 60 , 100 , new BaseItemData(8,0,1)),
        new TaskData(20007 , TaskType.DestroyItem , 100 , 200 , new BaseItemData(8,0,1)),
        new TaskData(20008 , TaskType.PurchaseTime , 1 , 50),
        new TaskData(30001 , TaskType.PurchaseTime , 3 , 150),
        new TaskData(30002 , TaskType.PurchaseTime , 5 , 250),
        new TaskData(30003 , TaskType.PurchaseTime , 10 , 500),
    };
    RefreshableScrollRect rankScrollView;
    LoopScrollView rankLoopScrollView;
    LoopScrollView taskLoopScrollView;
    SliderControl sliderControl;
    /// <summary>
    /// Only one of these two panels is shown at a time: the unconnected panel until leaderboard
    /// rows load, and the scroll view after that.
    /// </summary>
    Transform UnConnectionTrans;
    Transform ConnectionTrans;
    Transform rankLoading;
    BigLevel[] bigLevels;
    Transform playerRankItemTrans;
    RankItem playerRankItem;
    /// <summary>
    /// The player's own leaderboard entry. It stays null until a
    /// LOAD_PLAYER_LEADERBOARD_HIGH_LEVELS body parses successfully.
    /// </summary>
    RankItemData playerRankData;
    /// <summary>
    /// Cap on free-coins videos counted for the current date. The panel shows it as the
    /// denominator, e.g. "2/3".
    /// </summary>
    public const int MAX_WATCH_TIMES = 3;
    private Button btn_FBInvite;
    /// <summary>
    /// Last index passed to OnHomeButtonChanged, so page-entry actions run only when the selected
    /// index changes.
    /// </summary>
    private int currentPageIndex = 0;

    /// <summary>
    /// Only these names are registered in Awake; each case in OnMessage needs its name here.
    /// </summary>
    List<string> m_MessageList = new List<string>
    {
        "LOAD_LEADERBOARD_HIGH_LEVELS" ,
        "LOAD_PLAYER_LEADERBOARD_HIGH_LEVELS",
        "COINS_CHANGE",
        "REWARDS_STARS_CHAGED",
        "LOGIN_GOOGLE_PLAY_FAILED",
        "SCROLL_TO_INDEX_PAGE",
        "ON_BACK_PRESS",
    };

    public GameMainPage()
        : base(UIType.Normal, UIMode.DoNothing, UICollider.None) { }
    public override void Awake(GameObject go)
    {
        base.Awake(go);
        Controller.Instance.RegisterViewCommand(this, m_MessageList.ToArray());
        btn_connect = transform.Find("MiddlePanel/Pages/Rank/UnConnection/Button-connect").GetComponent<Button>();
        btn_connect.onClick.AddListener(OnConnectionClick);
        // The connect button starts hidden and is shown again only by the LOGIN_GOOGLE_PLAY_FAILED
        // message.
        btn_connect.gameObject.SetActive(false);
        btn_freecoins = transform.Find("TopBarPage/Frame/Button-coins").GetComponent<Button>();
        btn_settings = transform.Find("TopBarPage/Frame/Button-settings").GetComponent<Button>();
        btn_freecoins.onClick.AddListener(OnCoinsClick);
        btn_settings.onClick.AddListener(OnSettingsClick);
        btn_FBInvite = transform.Find("MiddlePanel/Pages/Rank/Button-FBInvite").GetComponent<Button>();
        btn_FBInvite.onClick.AddListener(OnFBInviteClick);

        btn_watchVideo = transform.Find("MiddlePanel/Pages/Video/Frame/Button-watch").GetComponent<Button>();
        btn_watchVideoTime = transform.Find("MiddlePanel/Pages/Video/Frame/Button-remain");
        tex_watchVideoTimes = transform.Find("MiddlePanel/Pages/Video/Frame/remainTimes").GetComponent<Text>();
        tex_watchVideoRewardCoins = transform.Find("MiddlePanel/Pages/Video/Frame/content/Text").GetComponent<Text>();
        tex_watchVideoTime = btn_watchVideoTime.Find("Text").GetComponent<Text>();
        btn_watchVideo.onClick.AddListener(OnFreeCoinsVideoClick);

        sliderControl = transform.Find("MiddlePanel").GetComponent<SliderControl>();
        coinsText = transform.Find("TopBarPage/Frame/Button-coins/Text").GetComponent<Text>();
        starsText = transform.Find("TopBarPage/Frame/Button-stars/Text").GetComponent<Text>();
        headImage = gameObject.GetComponent<HeadImage>();
        // RefreshRank and the LOGIN_GOOGLE_PLAY_FAILED case use the transforms that InitRankPage
        // finds, so the lookups have to happen here first.
        InitHomePage();
        InitRankPage();
    }
    public override void Active()
    {
        base.Active();
        LevelManager.Instance.GameState = GameState.HOME_PAGE;
        AppFacade.Instance.GetManager<SDKManager>("SDKManager").CallSDK(7);
        sliderControl.ScrollToDefaultIndex();
        // Hide removes these subscriptions again. A second Active without a Hide in between would
        // add OnHomeButtonChanged and both login listeners twice.
        GlobalDelegate.OnHomeButtonSelect += OnHomeButtonChanged;

        FBAgent.main.onLogin.AddListener(RefreshFBObject);
        FBAgent.main.onLogout.AddListener(RefreshFBObject);

        int launchTime = InitScript.GetLaunchTime();
        int currentLevel = InitScript.GetCurrentLevel();
        // The level guide runs at most once, because its mask is set right after it starts. It
        // runs only for players below level 40 whose launch count is above 1. When it runs, the
        // login reward check below is skipped for this activation.
        if (currentLevel < 40
            && launchTime > 1
            && InitScript.GetUIGuideMask("BigLevelToSmallLevel") == false)
        {
            UIGuideManager.UIGuideInfo info = new UIGuideManager.UIGuideInfo();
            // The guide's second step targets the current level's button on SmallLevelPage, so the
            // path is built from the current level; level 7 gives ".../Content/level7/level".
            var path = "NormalRoot/SmallLevelPage(Clone)/Scroll View/Viewport/Content/level" + InitScript.GetCurrentLevel() + "/level";
            info.sequence = new string[] { "NormalRoot/GameMainPage(Clone)/MiddlePanel/Pages/Home/Scroll View/Viewport/Content/Level/Button", path };
            UIGuideManager.main.Guide(info);
            InitScript.SetUIGuideMask("BigLevelToSmallLevel", true);
        }
        else
        {
            // The streak is updated once per day. The first activation today sets the flag, then
            // adds a day if the game was launched yesterday and resets the streak otherwise.
            if (InitScript.IsContinueLoginRewardLaunch(System.DateTime.Now) == false)
            {
                InitScript.SetContinueLoginRewardLaunch(System.DateTime.Now, true);
                if (InitScript.IsLaunchGameSomeday(System.DateTime.Now.AddDays(-1)))
                {
                    InitScript.AddContinueLoginRewardDays();
                }
                else
                {
                    InitScript.ResetContinueLoginRewardDays();
                }
            }
            // The reward page appears on every activation until today's reward is marked as got.
            if (InitScript.GetContinueLoginRewardGot(System.DateTime.Now) == false)
            {
                TTUIPage.ShowPage<LoginRewardPage>();
            }
        }
    }
    public override void Hide()
    {
        // Undoes the subscriptions made in Active.
        GlobalDelegate.OnHomeButtonSelect -= OnHomeButtonChanged;
        base.Hide();
        FBAgent.main.onLogin.RemoveListener(RefreshFBObject);
        FBAgent.main.onLogout.RemoveListener(RefreshFBObject);
        if (InitScript.GetRemoveAds() == false)
        {
            AppFacade.Instance.GetManager<SDKManager>("SDKManager").CallSDK(6);
        }
    }

    public override void Refresh()
    {
        base.Refresh();
        RefreshTexts();
        RefreshBigLevels();
        RefreshVideo();
        RefreshRank();
        RefreshFBObject();
    }
    /// <summary>
    /// Used as the login and logout listener, so the invite button is shown only while logged in.
    /// </summary>
    void RefreshFBObject()
    {
        RefreshFBObject(FBAgent.main.IsLoginIn());
    }
    void RefreshFBObject(bool isLogin)
    {
        btn_FBInvite.gameObject.SetActive(isLogin);
    }
    void OnFBInviteClick()
    {
        FBAgent.main.AppRequestWithAppNonUsers();
    }
    void InitHomePage()
    {
        Transform homePageTrans = transform.Find("MiddlePanel/Pages/Home");
        // Every BigLevel under the content node is collected once; RefreshBigLevels later
        // refreshes that same array.
        bigLevels = homePageTrans.Find("Scroll View/Viewport/Content").GetComponentsInChildren<BigLevel>();
        RefreshBigLevels();
    }
    void RefreshVideo()
    {
        // The label shows the 50 coins that OnFreeCoinsVideoClick grants.
        tex_watchVideoRewardCoins.text = 50.ToString();
        int times = InitScript.GetFreeCoinsVideoTimesSomeday(System.DateTime.Now);
        tex_watchVideoTimes.text = string.Format("{0}/{1}", times, MAX_WATCH_TIMES);
        // The watch button is usable only when today's count is below MAX_WATCH_TIMES and a video
        // is ready, or when running in the editor. Otherwise the button shows as disabled and the
        // countdown is hidden.
        if (times < MAX_WATCH_TIMES && (ADState.hasVideo("main") || Application.isEditor))
        {
            // The stored next-allowed value is compared directly with DateTime.Now.Ticks, so it is
            // treated as ticks (units of 100 ns).
            long nextCanWatchTimes = InitScript.GetNextCanWatchFreeCoinsTimes();
            long nowTimes = System.DateTime.Now.Ticks;
            if (nowTimes >= nextCanWatchTimes)
            {
                btn_watchVideo.gameObject.SetActive(true);
                btn_watchVideo.interactable = true;
                btn_watchVideoTime.gameObject.SetActive(false);
            }
            else
            {
                btn_watchVideoTime.gameObject.SetActive(true);
                btn_watchVideo.gameObject.SetActive(false);
                // The tick gap becomes whole seconds for the countdown; 9,000,000,000 ticks is 900
                // seconds, or 15 minutes.
                var t = new System.TimeSpan(nextCanWatchTimes - nowTimes);
                // Stopping first keeps just one countdown running when RefreshVideo is called
                // again before the previous countdown ends.
                tex_watchVideoTime.StopAllCoroutines();
                tex_watchVideoTime.StartCoroutine(nextWatchFreeCoinsVideoTimer((int)t.TotalSeconds));
            }
        }
        else
        {
            btn_watchVideoTime.gameObject.SetActive(false);
            btn_watchVideo.gameObject.SetActive(true);
            btn_watchVideo.interactable = false;
        }
    }
    IEnumerator nextWatchFreeCoinsVideoTimer(int totalSeconds)
    {
        // Counts down once per real-time second and shows minutes and seconds; 125 shows "02:05",
        // then "02:04". The loop also ends early if the page object is deactivated.
        while (totalSeconds >= 0 && gameObject.activeSelf == true)
        {
            int min = totalSeconds / 60;
            int second = totalSeconds % 60;
            tex_watchVideoTime.text = string.Format("{0:D2}:{1:D2}", min, second);
            totalSeconds--;
            yield return new WaitForSecondsRealtime(1);
        }
        // After the count ends or the page is deactivated, the coroutine waits half a second and
        // redraws the panel. That redraw re-checks the next-allowed time and shows the watch
        // button once the time has passed.
        yield return new WaitForSeconds(0.5f);
        RefreshVideo();
    }
    private void OnFreeCoinsVideoClick()
    {
        var times = InitScript.GetFreeCoinsVideoTimesSomeday(System.DateTime.Now);
        if ((ADState.hasVideo("main") || Application.isEditor)
            && times <= MAX_WATCH_TIMES)
        {
            // The 50 coins are added in this same click, right after the SDK call, together with
            // the reward page and messages.
            SDKData sd = new SDKData();
            sd.ID = 3;
            sd.stringValue = "main";
            AppFacade.Instance.GetManager<SDKManager>("SDKManager").CallSDK(new MsgInfo(sd.ID, sd));
            SDKData sdkData = new SDKData();
            sdkData.intValue = 50;
            InitScript.AddCoinsCount(sdkData.intValue);
            TTUIPage.ShowPage<TinyTeam.UI.GetPropPage>();
            AppFacade.Instance.SendMessageCommand("ON_TASK_REWARD", sdkData);
            AppFacade.Instance.SendMessageCommand("COINS_CHANGE", null);
            AppFacade.Instance.GetManager<SDKManager>("SDKManager").CallSDK(new MsgInfo(34, new ConsumeData("WATCH_VIDEO_FREE_COINS", 100d, 1)));
            InitScript.AddTotalFreeCoinsVideoTimes(1);

            AppFacade.Instance.GetManager<TapperEventManager>("TapperEventManager").TapperVideoTimes();

            // The next video is allowed 15 minutes from now, and RefreshVideo then starts the
            // countdown for that gap.
            InitScript.SetNextCanWatchFreeCoinsTimes(System.DateTime.Now.AddMinutes(15));
            RefreshVideo();
        }
        else
        {
            // When the conditions fail, the click only redraws the panel.
            RefreshVideo();
        }

    }
    public void RefreshTexts()
    {
        RefreshRewardsStars();
        coinsText.text = InitScript.GetCoinsCount().ToString();
    }
    public void RefreshBigLevels()
    {
        // Guards against calls made before InitHomePage has filled bigLevels.
        if(bigLevels == null)
        {
            return;
        }
        for (int i = 0; i < bigLevels.Length; i++)
        {
            bigLevels[i].Refresh();
        }
    }
    void InitRankPage()
    {
        Transform rankPageTrans = transform.Find("MiddlePanel/Pages/Rank");
        playerRankItemTrans = rankPageTrans.Find("PlayerRankItem");
        playerRankItem = playerRankItemTrans.GetComponent<RankItem>();
        rankScrollView = rankPageTrans.Find("Scroll View").GetComponent<RefreshableScrollRect>();
        rankLoopScrollView = rankPageTrans.Find("Scroll View").GetComponent<LoopScrollView>();
        taskLoopScrollView = transform.Find("MiddlePanel/Pages/Task/Scroll View").GetComponent<LoopScrollView>();
        UnConnectionTrans = rankPageTrans.Find("UnConnection");
        rankLoading = UnConnectionTrans.Find("loading");
        rankLoading.gameObject.SetActive(false);
        // The rank scroll view itself is the connected panel, and both panels start in the
        // unconnected state.
        ConnectionTrans = rankScrollView.transform;
        UnConnectionTrans.gameObject.SetActive(true);
        ConnectionTrans.gameObject.SetActive(false);
    }
    void OnConnectionClick()
    {
        // In the editor, hard-coded JSON is pushed through the same two leaderboard messages so
        // the rank panel can be drawn; the SDK calls below still run afterwards.
        if (Application.isEditor == true)
        {
            string dataArray = "[{\"rank\":1,\"score\":\"196\",\"imageUrl\":\"content:// com.google.android.gms.games.background/ images/ 6d5c071d/ 402\",\"userName\":\"SamplePlayer1001\", \"playerId\":\"g1\"},{\"rank\":2,\"score\":\"195\",\"imageUrl\":\"content:// com.google.android.gms.games.background/ images/ 6d5c071d/ 402\",\"userName\":\"SamplePlayer1001\", \"playerId\":\"g2\"},{\"rank\":3,\"score\":\"194\",\"imageUrl\":\"content:// com.google.android.gms.games.background/ images/ 6d5c071d/ 402\",\"userName\":\"SamplePlayer1001\", \"playerId\":\"g3\"},{\"rank\":4,\"score\":\"193\",\"imageUrl\":\"content:// com.google.android.gms.games.background/ images/ 6d5c071d/ 402\",\"userName\":\"SamplePlayer1001\", \"playerId\":\"g4\"},{\"rank\":5,\"score\":\"190\",\"imageUrl\":\"content:// com.google.android.gms.games.background/ images/ 6d5c071d/ 402\",\"userName\":\"SamplePlayer1001\", \"playerId\":\"g5\"}]";
            AppFacade.Instance.SendMessageCommand("LOAD_LEADERBOARD_HIGH_LEVELS" , dataArray);
            string data = "{\"rank\":50,\"score\":\"200\",\"imageUrl\":\"content:// com.google.android.gms.games.background/ images/ 6d5c071d/ 402\",\"userName\":\"SamplePlayer1001\", \"playerId\":\"g3\"}";
            AppFacade.Instance.SendMessageCommand("LOAD_PLAYER_LEADERBOARD_HIGH_LEVELS", data);
        }
        btn_connect.gameObject.SetActive(false);
        rankLoading.gameObject.SetActive(true);
        SDKData initData = new SDKData();
        initData.ID = 41;
        // The value passed is one below the current level, so level 12 becomes 11.
        initData.intValue = InitScript.GetCurrentLevel() - 1;
        AppFacade.Instance.GetManager<SDKManager>("SDKManager").CallSDK(new MsgInfo(initData.ID, initData));
        SDKData sData = new SDKData();
        sData.ID = 402;
        sData.stringValue = "high_level";
        AppFacade.Instance.GetManager<SDKManager>("SDKManager").CallSDK(new MsgInfo(sData.ID, sData));

        SDKData sData1 = new SDKData();
        sData1.ID = 401;
        sData1.stringValue = "high_level";
        AppFacade.Instance.GetManager<SDKManager>("SDKManager").CallSDK(new MsgInfo(sData1.ID, sData1));
    }
  
    void OnCoinsClick()
    {
        ShowToast.showToastOnUiThread("Comming soon!");
    }
    void OnSettingsClick()
    {
        TTUIPage.ShowPage<SettingsPage>();
    }

    void ShowOffer(int taskType , string page)
    {
        try
        {
            // Exceptions from the native call are logged as stack traces and are not rethrown.
            AppFacade.Instance.GetManager<SDKManager>("SDKManager").AndroidCall.CallStatic("showOffer", taskType, page);
        }
        catch (Exception e)
        {
            Debug.LogError(e.StackTrace);
        }
    }

    public override void OnMessage(IMessage message)
    {
        switch (message.Name)
        {
            case "LOAD_PLAYER_LEADERBOARD_HIGH_LEVELS":
                {
                    // A non-string body gives null here, so a warning is logged and the cached
                    // entry stays unchanged.
                    string jsonString = message.Body as string;
                    if (jsonString == null)
                    {
                        Debug.LogWarning("jsonstring is null.");
                        return;
                    }
                    try
                    {
                        // If parsing fails, the error is logged and the previous playerRankData is
                        // kept.
                        playerRankData = JsonConvert.DeserializeObject<RankItemData>(jsonString);
                        RefreshRank();
                    }
                    catch (Exception ex)
                    {
                        Debug.LogError(ex.StackTrace);
                    }
                }
                break;
            case "LOAD_LEADERBOARD_HIGH_LEVELS":
                {
                    var jsonString = message.Body as string;
                    if (jsonString == null)
                    {
                        Debug.LogWarning("jsonstring is null.");
                        return;
                    }
                    // Replaces the whole cached list; RefreshRank then switches to the connected
                    // panel.
                    m_DataList = JsonConvert.DeserializeObject<List<RankItemData>>(jsonString);
                    RefreshRank();
                }
                break;
            case "COINS_CHANGE":
                RefreshTexts();
                break;
            case "REWARDS_STARS_CHAGED":
                RefreshRewardsStars();
                break;
            // Resets the rank page to its unconnected state, hides the loading indicator and
            // reveals the connect button again.
            case "LOGIN_GOOGLE_PLAY_FAILED":
                ConnectionTrans.gameObject.SetActive(false);
                UnConnectionTrans.gameObject.SetActive(true);
                btn_connect.gameObject.SetActive(true);
                rankLoading.gameObject.SetActive(false);
                break;
            case "ON_BACK_PRESS":
                // Back presses are ignored while the page object is inactive.
                if (gameObject.activeSelf)
                {
                    OnBackClick();
                }
                break;
            case "SCROLL_TO_INDEX_PAGE":
                // The body must be a boxed int, because the cast throws for any other type.
                sliderControl.ScrollToIndex((int)message.Body, false);
                break;
        }
    }

    void RefreshRank()
    {
        if (m_DataList != null)
        {
            ConnectionTrans.gameObject.SetActive(true);
            UnConnectionTrans.gameObject.SetActive(false);

            rankLoopScrollView.Data(m_DataList);
        }
        if (playerRankData != null)
        {
            playerRankItem.SetData(playerRankData);
            // The name taken from the data is replaced by "You".
            playerRankItem.SetPlayerName("You");
            int index = InitScript.GetPlayerHeadImageIndex(playerRankData.playerId);
            // A stored index outside [0, HeadImageCount) is replaced by a random one and saved per
            // playerId, so later refreshes show the same head. The integer Random.Range excludes
            // its upper bound, so a count of 6 gives 0 to 5.
            if (index < 0 || index >= headImage.HeadImageCount)
            {
                index = UnityEngine.Random.Range(0, headImage.HeadImageCount);
                InitScript.SetPlayerHeadImageIndex(playerRankData.playerId, index);
            }
            playerRankItem.SetImageSprite(headImage.GetSpriteByIndex(index));
        }
        
    }

    void OnBackClick()
    {
        GlobalDelegate.OnButtonClick.Invoke();
        AppFacade.Instance.GetManager<SDKManager>("SDKManager").CallSDK(33);
    }

    public void RefreshRewardsStars()
    {
        int maxRewardsStars = 0;
        int currentLevel = InitScript.GetMaxLevel();
        // The maximum is three stars per level up to the max level, so max level 5 shows "x/15".
        int count = currentLevel * 3;
        // Sums levels 0 through the max level inclusive, counting any negative star value as zero.
        for (int i = 0; i <= currentLevel; i++)
        {
            int stars = InitScript.GetStarCount(i);
            if(stars < 0)
            {
                stars = 0;
            }
            maxRewardsStars += stars;
        }
        starsText.text = maxRewardsStars.ToString() + "/" + count.ToString();
    }
    
    public void OnHomeButtonChanged(Button button, int index)
    {
        // Each branch runs only when the selected index changes; index 4 reloads the task list
        // into the task scroll view.
        if(index == 3 && currentPageIndex != index)
        {
            ShowToast.showToastOnUiThread("Comming soon!");
        }
        if(index == 4 && currentPageIndex != index)
        {
            taskLoopScrollView.Data(this.tasklist);
        }
        if (index == 1 && currentPageIndex != index)
        {
            ShowToast.showToastOnUiThread("Comming soon!");
        }
        // Updated for every index, including indexes with no branch above.
        currentPageIndex = index;
    }
}
