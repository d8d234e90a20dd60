/*
 * Runs the built example as a child process for each test, each time in a fresh temporary folder
 * whose PlayerPrefs.txt is seeded from the given lines, so every test starts from known saved
 * state. Folder seeds that state, Run feeds input lines and splits the printed text at every show,
 * and Prefs reads back what a run saved. Count and Countdown pull numbers out of the printed text.
 * Tests that call Run on one folder several times check what one launch leaves for the next.
 */
using System.Diagnostics;
using Xunit;

/// <summary>The jobs as a player runs them: the example in a folder of its own, fed input lines.</summary>
public class ExampleTests
{
    /// <summary>
    /// Path prefix of the tab contents, joined to element names in click lines and assertions.
    /// </summary>
    const string PAGES = "NormalRoot/GameMainPage(Clone)/MiddlePanel/Pages/";
    /// <summary>
    /// Same yyyy-MM-dd form the per-day keys use, so seeded keys name the current day.
    /// </summary>
    static readonly string today = DateTime.Now.ToString("yyyy-MM-dd");

    static string Folder(params string[] prefs)
    {
        // A new directory per call keeps tests from sharing saved state.
        var dir = Directory.CreateTempSubdirectory().FullName;
        File.WriteAllLines(Path.Combine(dir, "PlayerPrefs.txt"), prefs);
        return dir;
    }

    static string Prefs(string dir) { return File.ReadAllText(Path.Combine(dir, "PlayerPrefs.txt")); }

    /// <summary>Runs the example in dir; returns what it printed, cut before each show.</summary>
    static string[] Run(string dir, params string[] lines)
    {
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "example.dll"))
        { WorkingDirectory = dir, RedirectStandardInput = true, RedirectStandardOutput = true };
        using var process = Process.Start(start);
        process.StandardInput.Write(string.Join("\n", lines) + "\n");
        // Closing input right after writing marks the end of the lines; ReadToEnd then returns
        // only once the example closes its output.
        process.StandardInput.Close();
        // Part 0 holds what was printed before the first show, and part n the n-th show's tree
        // plus everything up to the next show. With "show", "click", "show", the click's own
        // printing lands in part 1.
        return process.StandardOutput.ReadToEnd().Split("\nNormalRoot\n");
    }

    /// <summary>
    /// Splitting yields one more piece than there are matches, so "a/b/c" split on "/" gives 3
    /// pieces and a count of 2.
    /// </summary>
    static int Count(string text, string part) { return text.Split(part).Length - 1; }

    static int Countdown(string shown)
    {
        // Takes the five characters mm:ss after the label, so "14:59" gives 14*60+59 = 899
        // seconds.
        var time = shown.Split("Button-remain/Text = ")[1].Substring(0, 5).Split(':');
        return int.Parse(time[0]) * 60 + int.Parse(time[1]);
    }

    [Fact]
    public void TopBarAndLevelShowSavedState()
    {
        // Eight levels at 3 stars make 24, and the level saved as -1 adds none. The asserted 30
        // matches MaxLevel 10 times 3 stars.
        var prefs = Enumerable.Range(1, 8).Select(level => "Stars_" + level + "=3").Concat(new[] { "Stars_9=-1", "Coins=120", "MaxLevel=10", "CurrentLevel=7" });
        var shown = Run(Folder(prefs.ToArray()), "show")[1];
        Assert.Contains("Button-stars/Text = 24/30", shown);
        Assert.Contains("Button-coins/Text = 120", shown);
        Assert.Contains("Level/Button/Text = 7", shown);
    }

    [Fact]
    public void SettingsOpensItsPageAndCoinsShowsToast()
    {
        var bar = "click NormalRoot/GameMainPage(Clone)/TopBarPage/Frame/";
        var output = Run(Folder(), bar + "Button-settings", bar + "Button-coins", "show");
        Assert.Contains("Toast: Comming soon!", output[0]);
        Assert.Contains("PopUpRoot/SettingsPage(Clone)", output[1]);
    }

    [Fact]
    public void ConnectLoadsLeaderboard()
    {
        // A login failure shows the unconnected state, whose connect button is then clicked. The
        // leaderboard reply holds two entries.
        var output = Run(Folder("CurrentLevel=5"), "send LOGIN_GOOGLE_PLAY_FAILED", "click " + PAGES + "Rank/UnConnection/Button-connect",
            "send LOAD_LEADERBOARD_HIGH_LEVELS [{\"rank\":1,\"userName\":\"Ann\"},{\"rank\":2,\"score\":\"8\"}]", "show");
        Assert.Contains("SDK call 41 {\"ID\":41,\"intValue\":4", output[0]);
        // Only text after the first call 402 is searched, so call 401 must come after it.
        Assert.Contains("SDK call 401 ", output[0].Split("SDK call 402 ")[1]);
        Assert.DoesNotContain("UnConnection", output[1]);
        // The first entry fills the RankItem template and the second goes into its clone, so
        // exactly one clone exists.
        Assert.Contains("Content/RankItem/name = Ann", output[1]);
        Assert.Contains("Content/RankItem(Clone)/score = 8", output[1]);
        Assert.Equal(1, Count(output[1], "RankItem(Clone)/name"));
        Assert.Contains("PlayerRankItem/name = You", output[1]);
    }

    [Fact]
    public void HeadImageIndexIsKeptPerPlayer()
    {
        var entry = "send LOAD_PLAYER_LEADERBOARD_HIGH_LEVELS {\"rank\":3,\"playerId\":\"p\"}";
        // A saved index inside 0 to 3 is used as is.
        Assert.Contains("head (head2)", Run(Folder("HeadImage_p=2"), entry, "show")[1]);
        var dir = Folder("HeadImage_p=9");
        Run(dir, entry);
        // The out-of-range 9 is replaced and saved as one digit, and the next run shows that new
        // index.
        var index = Prefs(dir).Split("HeadImage_p=")[1].Substring(0, 1);
        Assert.InRange(int.Parse(index), 0, 3);
        Assert.Contains("head (head" + index + ")", Run(dir, entry, "show")[1]);
    }

    [Fact]
    public void BadOrMissingPayloadKeepsPlayerEntry()
    {
        // A valid entry comes first, then truncated JSON, which logs an error, then a line with no
        // payload, which logs the warning. Neither later line clears rank 3.
        var output = Run(Folder(), "send LOAD_PLAYER_LEADERBOARD_HIGH_LEVELS {\"rank\":3}",
            "send LOAD_PLAYER_LEADERBOARD_HIGH_LEVELS {\"rank\":", "send LOAD_LEADERBOARD_HIGH_LEVELS", "show");
        Assert.Contains("Error:", output[0]);
        Assert.Contains("Warning: jsonstring is null.", output[0]);
        Assert.Contains("PlayerRankItem/rank = 3", output[1]);
    }

    [Fact]
    public void FreeCoinsVideoRewardsAndCountsDown()
    {
        // The click falls between the first and second show, so its SDK calls print into part 1
        // and its results appear in part 2.
        var output = Run(Folder(), "show", "click " + PAGES + "Video/Frame/Button-watch", "show", "frames 1", "show");
        Assert.Contains("remainTimes = 0/3", output[1]);
        Assert.Contains("content/Text = 50", output[1]);
        // Only text after the first call 3 is searched, so call 34 must follow it.
        Assert.Contains("SDK call 34 {", output[1].Split("SDK call 3 {")[1]);
        Assert.Contains("Button-coins/Text = 50", output[2]);
        Assert.Contains("GetPropPage(Clone)/Frame/Text = 50", output[2]);
        Assert.Contains("remainTimes = 1/3", output[2]);
        Assert.DoesNotContain("Button-watch", output[2]);
        // The cooldown starts at 900 seconds, or 899 if a second passes before the show. One frame
        // later it reads one second less.
        Assert.InRange(Countdown(output[2]), 899, 900);
        Assert.Equal(Countdown(output[2]) - 1, Countdown(output[3]));
    }

    [Fact]
    public void VideoCapHoldsForTheDayAndCooldownEndsAtSavedTime()
    {
        var times = "FreeCoinsVideoTimes_" + today + "=";
        // The next allowed time, saved in ticks, lies one minute in the past, so the cooldown has
        // ended in both runs.
        var next = "NextCanWatchFreeCoinsTimes=" + DateTime.Now.AddMinutes(-1).Ticks;
        var capped = Run(Folder(times + "3", next), "show")[1];
        Assert.Contains("remainTimes = 3/3", capped);
        // At the cap of 3 the button stays but cannot be pressed. At 2 it can be pressed and no
        // countdown shows.
        Assert.Contains("Button-watch [button, not interactable]", capped);
        var cooled = Run(Folder(times + "2", next), "show")[1];
        Assert.Contains("Button-watch [button]", cooled);
        Assert.DoesNotContain("Button-remain", cooled);
    }

    [Fact]
    public void FirstLaunchOpensLoginReward()
    {
        var dir = Folder();
        Assert.Contains("PopUpRoot/LoginRewardPage(Clone)", Run(dir, "show")[1]);
        // Empty prefs count as a first launch, and the streak is saved as day 1.
        Assert.Contains("ContinueLoginRewardDays=1", Prefs(dir));
    }

    [Fact]
    public void LaterLaunchGuidesToLevelOnce()
    {
        // A launch count of 1 makes the guide wait on the level button instead of opening the
        // login reward. The level page never appears, so the guide stops, and only the next run
        // shows the reward.
        var dir = Folder("LaunchTime=1");
        var level = PAGES + "Home/Scroll View/Viewport/Content/Level/Button";
        var output = Run(dir, "click " + level, "show");
        Assert.Contains("Guide: waiting on " + level, output[0]);
        Assert.Contains("Guide: stopped, no NormalRoot/SmallLevelPage(Clone)", output[0]);
        Assert.DoesNotContain("LoginRewardPage", output[1]);
        Assert.Contains("PopUpRoot/LoginRewardPage(Clone)", Run(dir, "show")[1]);
    }

    [Fact]
    public void LoginStreakExtendsOnceADayOrResets()
    {
        // A launch saved yesterday with a 4-day streak: after a run with no input and a second
        // run, the reward page shows and the streak reads 5.
        var dir = Folder("CurrentLevel=40", "LaunchTime=5", "ContinueLoginRewardDays=4", "LaunchGame_" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + "=1");
        Run(dir);
        Assert.Contains("PopUpRoot/LoginRewardPage(Clone)", Run(dir, "show")[1]);
        Assert.Contains("ContinueLoginRewardDays=5", Prefs(dir));
        // With no launch yesterday and today's reward already taken, no page opens and the streak
        // resets to 1.
        dir = Folder("CurrentLevel=40", "ContinueLoginRewardDays=4", "ContinueLoginRewardGot_" + today + "=1");
        Assert.DoesNotContain("LoginRewardPage", Run(dir, "show")[1]);
        Assert.Contains("ContinueLoginRewardDays=1", Prefs(dir));
    }

    [Fact]
    public void TabsSwitchPagesAndFillTasks()
    {
        // Shop only gives a toast. Scrolling to page 4 fills the task list with 20 items, the
        // first asking for 20 levels and paying 20 coins.
        var output = Run(Folder(), "click NormalRoot/GameMainPage(Clone)/MiddlePanel/Tabs/Shop", "send SCROLL_TO_INDEX_PAGE 4", "show");
        Assert.Contains("Toast: Comming soon!", output[0]);
        Assert.Equal(20, Count(output[1], "/goal = "));
        Assert.Contains("TaskItem/goal = Pass 20 levels", output[1]);
        Assert.Contains("TaskItem/reward = 20 coins", output[1]);
    }

    [Fact]
    public void ReselectingATabDoesNothing()
    {
        var tab = "click NormalRoot/GameMainPage(Clone)/MiddlePanel/Tabs/";
        // Shop, Shop, Friends give two toasts, so clicking the tab that is already selected shows
        // none.
        Assert.Equal(2, Count(Run(Folder(), tab + "Shop", tab + "Shop", tab + "Friends")[0], "Toast"));
    }

    [Fact]
    public void BackKeyReachesThePage()
    {
        Assert.Contains("SDK call 33", Run(Folder(), "send ON_BACK_PRESS")[0]);
    }

    [Fact]
    public void InviteButtonFollowsFacebookLogin()
    {
        var invite = PAGES + "Rank/Button-FBInvite";
        // The invite button is absent before login, clickable after it, and gone after logout. The
        // click's log lands before the third show, so it is checked in part 2.
        var output = Run(Folder(), "show", "login", "show", "click " + invite, "logout", "show");
        Assert.DoesNotContain("Button-FBInvite", output[1]);
        Assert.Contains(invite + " [button]", output[2]);
        Assert.Contains("Facebook: invite request", output[2]);
        Assert.DoesNotContain("Button-FBInvite", output[3]);
    }
}
