/*
 * Builds the real main page inside the test process, with console output captured in a shared log,
 * to check what only direct calls reach. That covers the startup state, Hide with and without ads,
 * top bar text driven by messages, and the fade that onHide runs. All tests share the one page,
 * log and saved prefs, which are set up once when the class loads.
 */
using TinyTeam.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>What no input line reaches: the page started in this process, hidden and faded.</summary>
public class PageTests
{
    /// <summary>
    /// Declared before page because static initializers run in textual order, so the log exists
    /// when Start redirects the console to it.
    /// </summary>
    static readonly StringWriter log = new StringWriter();
    static readonly GameMainPage page = Start();

    static GameMainPage Start()
    {
        // A fresh working folder keeps this process apart from other saved state.
        Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
        Console.SetOut(log);
        new GameObject("Game").AddComponent<Launcher>();
        return TTUIPage.ShowPage<GameMainPage>();
    }

    static string Text(string path) { return page.transform.Find(path).GetComponent<Text>().text; }

    [Fact]
    public void StartOpensHomePage()
    {
        Assert.Equal(GameState.HOME_PAGE, LevelManager.Instance.GameState);
        Assert.Contains("SDK call 7", log.ToString());
    }

    [Fact]
    public void HideShowsInterstitialUnlessAdsRemoved()
    {
        page.Hide();
        Assert.Contains("SDK call 6", log.ToString());
        PlayerPrefs.SetInt("RemoveAds", 1);
        TTUIPage.ShowPage<GameMainPage>();
        // Counted after the page is shown again, so only a call made by the next Hide would change
        // it.
        var calls = log.ToString().Split("SDK call 6").Length;
        page.Hide();
        Assert.Equal(calls, log.ToString().Split("SDK call 6").Length);
        // Showing the page again leaves it visible for the tests that share it.
        TTUIPage.ShowPage<GameMainPage>();
    }

    [Fact]
    public void TopBarFollowsMessages()
    {
        InitScript.AddCoinsCount(7);
        AppFacade.Instance.SendMessageCommand("COINS_CHANGE");
        Assert.Equal(InitScript.GetCoinsCount().ToString(), Text("TopBarPage/Frame/Button-coins/Text"));
        PlayerPrefs.SetInt("Stars_1", 2);
        AppFacade.Instance.SendMessageCommand("REWARDS_STARS_CHAGED");
        // Level 1 is the only starred level in these prefs, so the bar reads 2 out of 3.
        Assert.Equal("2/3", Text("TopBarPage/Frame/Button-stars/Text"));
    }

    class FadingPage : GamePage
    {
        public FadingPage() : base(UIType.Normal, UIMode.DoNothing, UICollider.None) { }
        /// <summary>
        /// Exposes the protected onHide so a bare frame can be faded without a page around it.
        /// </summary>
        public void Fade(GameObject frame, Action callback) { onHide((RectTransform)frame.transform, callback); }
    }

    [Fact]
    public void OnHideFadesOutThenCallsBack()
    {
        var frame = new GameObject("Frame");
        var group = frame.AddComponent<CanvasGroup>();
        float seen = -1;
        new FadingPage().Fade(frame, () => seen = group.alpha);
        // The callback waits for a frame, sees alpha at 0, and afterwards alpha is back at 1.
        // Without a CanvasGroup the callback runs at once.
        Assert.Equal(-1, seen);
        FrameLoop.RunFrame();
        Assert.Equal(0, seen);
        Assert.Equal(1, group.alpha);
        bool called = false;
        new FadingPage().Fade(new GameObject("Bare"), () => called = true);
        Assert.True(called);
    }
}
