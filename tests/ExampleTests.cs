using System.Diagnostics;
using Xunit;

/// <summary>The jobs as a player runs them: the example in a folder of its own, fed input lines.</summary>
public class ExampleTests
{
    const string PAGE = "NormalRoot/GameMainPage(Clone)/";
    static readonly string today = DateTime.Now.ToString("yyyy-MM-dd");

    static string Folder(params string[] prefs)
    {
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
        process.StandardInput.Close();
        var output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        return output.Split("\nNormalRoot\n");
    }

    static int Count(string text, string part) { return text.Split(part).Length - 1; }

    [Fact]
    public void TopBarAndLevelShowSavedState()
    {
        var stars = Enumerable.Range(1, 8).Select(level => "Stars_" + level + "=3").Append("Stars_9=-1");
        var shown = Run(Folder(stars.Concat(new[] { "Coins=120", "MaxLevel=10", "CurrentLevel=7" }).ToArray()), "show")[1];
        Assert.Contains("Button-stars/Text = 24/30", shown);
        Assert.Contains("Button-coins/Text = 120", shown);
        Assert.Contains("Level/Button/Text = 7", shown);
    }

    [Fact]
    public void SettingsOpensItsPageAndCoinsShowsToast()
    {
        var output = Run(Folder(), "click " + PAGE + "TopBarPage/Frame/Button-settings", "click " + PAGE + "TopBarPage/Frame/Button-coins", "show");
        Assert.Contains("Toast: Comming soon!", output[0]);
        Assert.Contains("PopUpRoot/SettingsPage(Clone)", output[1]);
    }

    [Fact]
    public void ConnectLoadsLeaderboard()
    {
        var output = Run(Folder("CurrentLevel=5"), "send LOGIN_GOOGLE_PLAY_FAILED", "click " + PAGE + "MiddlePanel/Pages/Rank/UnConnection/Button-connect",
            "send LOAD_LEADERBOARD_HIGH_LEVELS [{\"rank\":1,\"score\":\"9\",\"userName\":\"Ann\"},{\"rank\":2,\"score\":\"8\",\"userName\":\"Bob\"}]", "show");
        Assert.Contains("SDK call 41 {\"ID\":41,\"intValue\":4", output[0]);
        Assert.Contains("SDK call 402 ", output[0]);
        Assert.Contains("SDK call 401 ", output[0]);
        Assert.DoesNotContain("UnConnection", output[1]);
        Assert.Contains("Content/RankItem/name = Ann", output[1]);
        Assert.Contains("Content/RankItem(Clone)/score = 8", output[1]);
        Assert.Equal(1, Count(output[1], "RankItem(Clone)/name"));
        Assert.Contains("PlayerRankItem/rank = 50", output[1]);
        Assert.Contains("PlayerRankItem/name = You", output[1]);
    }

    [Fact]
    public void HeadImageIndexIsKeptPerPlayer()
    {
        var entry = "send LOAD_PLAYER_LEADERBOARD_HIGH_LEVELS {\"rank\":3,\"score\":\"1\",\"playerId\":\"p\"}";
        Assert.Contains("head (head2)", Run(Folder("HeadImage_p=2"), entry, "show")[1]);
        var dir = Folder("HeadImage_p=9");
        var shown = Run(dir, entry, "show")[1];
        var index = int.Parse(Prefs(dir).Split("HeadImage_p=")[1].Substring(0, 1));
        Assert.InRange(index, 0, 3);
        Assert.Contains("head (head" + index + ")", shown);
        Assert.Contains("head (head" + index + ")", Run(dir, entry, "show")[1]);
    }

    [Fact]
    public void BadOrMissingPayloadKeepsPlayerEntry()
    {
        var output = Run(Folder(), "send LOAD_PLAYER_LEADERBOARD_HIGH_LEVELS {\"rank\":3,\"score\":\"1\",\"playerId\":\"p\"}",
            "send LOAD_PLAYER_LEADERBOARD_HIGH_LEVELS {\"rank\":", "send LOAD_LEADERBOARD_HIGH_LEVELS", "show");
        Assert.Contains("Error:", output[0]);
        Assert.Contains("Warning: jsonstring is null.", output[0]);
        Assert.Contains("PlayerRankItem/rank = 3", output[1]);
        Assert.Contains("UnConnection", output[1]);
    }

    static int Countdown(string shown)
    {
        var time = shown.Split("Button-remain/Text = ")[1].Substring(0, 5).Split(':');
        return int.Parse(time[0]) * 60 + int.Parse(time[1]);
    }

    [Fact]
    public void FreeCoinsVideoRewardsAndCountsDown()
    {
        var video = PAGE + "MiddlePanel/Pages/Video/Frame/";
        var output = Run(Folder(), "show", "click " + video + "Button-watch", "show", "frames 1", "show");
        Assert.Contains("remainTimes = 0/3", output[1]);
        Assert.Contains("Button-watch [button]", output[1]);
        Assert.Contains("content/Text = 50", output[1]);
        Assert.Contains("SDK call 3 {", output[1]);
        Assert.Contains("SDK call 34 {", output[1]);
        Assert.Contains("Analytics", output[1]);
        Assert.Contains("Button-coins/Text = 50", output[2]);
        Assert.Contains("GetPropPage(Clone)/Frame/Text = 50", output[2]);
        Assert.Contains("remainTimes = 1/3", output[2]);
        Assert.DoesNotContain("Button-watch", output[2]);
        Assert.InRange(Countdown(output[2]), 899, 900);
        Assert.Equal(Countdown(output[2]) - 1, Countdown(output[3]));
    }

    [Fact]
    public void VideoCapHoldsForTheDay()
    {
        var shown = Run(Folder("FreeCoinsVideoTimes_" + today + "=3"), "show")[1];
        Assert.Contains("remainTimes = 3/3", shown);
        Assert.Contains("Button-watch [button, not interactable]", shown);
    }

    [Fact]
    public void VideoCooldownEndsAtSavedTime()
    {
        var past = Run(Folder("FreeCoinsVideoTimes_" + today + "=2", "NextCanWatchFreeCoinsTimes=" + DateTime.Now.AddMinutes(-1).Ticks), "show")[1];
        Assert.Contains("Button-watch [button]", past);
        Assert.DoesNotContain("Button-remain", past);
        var future = Run(Folder("NextCanWatchFreeCoinsTimes=" + DateTime.Now.AddMinutes(2).Ticks), "show")[1];
        Assert.InRange(Countdown(future), 119, 120);
        Assert.DoesNotContain("Button-watch", future);
    }

    [Fact]
    public void FirstLaunchOpensLoginReward()
    {
        var dir = Folder();
        Assert.Contains("PopUpRoot/LoginRewardPage(Clone)", Run(dir, "show")[1]);
        Assert.Contains("ContinueLoginRewardDays=1", Prefs(dir));
    }

    [Fact]
    public void LaterLaunchGuidesToLevelOnce()
    {
        var dir = Folder("LaunchTime=1");
        var output = Run(dir, "click " + PAGE + "MiddlePanel/Pages/Home/Scroll View/Viewport/Content/Level/Button", "show");
        Assert.Contains("Guide: waiting on " + PAGE + "MiddlePanel/Pages/Home/Scroll View/Viewport/Content/Level/Button", output[0]);
        Assert.Contains("Guide: stopped, no NormalRoot/SmallLevelPage(Clone)", output[0]);
        Assert.DoesNotContain("LoginRewardPage", output[1]);
        Assert.Contains("UIGuideMask_BigLevelToSmallLevel=1", Prefs(dir));
        Assert.Contains("PopUpRoot/LoginRewardPage(Clone)", Run(dir, "show")[1]);
    }

    [Fact]
    public void LoginStreakExtendsOnceADayOrResets()
    {
        var yesterday = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd");
        var dir = Folder("CurrentLevel=40", "LaunchTime=5", "ContinueLoginRewardDays=4", "LaunchGame_" + yesterday + "=1");
        Run(dir);
        Assert.Contains("PopUpRoot/LoginRewardPage(Clone)", Run(dir, "show")[1]);
        Assert.Contains("ContinueLoginRewardDays=5", Prefs(dir));
        dir = Folder("CurrentLevel=40", "ContinueLoginRewardDays=4", "ContinueLoginRewardGot_" + today + "=1");
        Assert.DoesNotContain("LoginRewardPage", Run(dir, "show")[1]);
        Assert.Contains("ContinueLoginRewardDays=1", Prefs(dir));
    }

    [Fact]
    public void TabsSwitchPagesAndFillTasks()
    {
        var output = Run(Folder(), "click " + PAGE + "MiddlePanel/Tabs/Shop", "send SCROLL_TO_INDEX_PAGE 4", "show");
        Assert.Contains("Toast: Comming soon!", output[0]);
        Assert.Equal(20, Count(output[1], "/goal = "));
        Assert.Contains("TaskItem/goal = Pass 20 levels", output[1]);
        Assert.Contains("TaskItem/reward = 20 coins", output[1]);
    }

    [Fact]
    public void ReselectingATabDoesNothing()
    {
        var tab = "click " + PAGE + "MiddlePanel/Tabs/";
        Assert.Equal(2, Count(Run(Folder(), tab + "Shop", tab + "Shop", tab + "Friends")[0], "Toast: Comming soon!"));
    }

    [Fact]
    public void BackKeyReachesThePage()
    {
        Assert.Contains("SDK call 33", Run(Folder(), "send ON_BACK_PRESS")[0]);
    }

    [Fact]
    public void InviteButtonFollowsFacebookLogin()
    {
        var invite = PAGE + "MiddlePanel/Pages/Rank/Button-FBInvite";
        var output = Run(Folder(), "show", "login", "show", "click " + invite, "logout", "show");
        Assert.DoesNotContain("Button-FBInvite", output[1]);
        Assert.Contains(invite + " [button]", output[2]);
        Assert.Contains("Facebook: invite request", output[2]);
        Assert.DoesNotContain("Button-FBInvite", output[3]);
    }
}
