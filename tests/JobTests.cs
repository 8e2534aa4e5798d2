/*
 * Runs the app end to end through the Phone class and checks both its page text and the console
 * lines the classes print. Each test gets its own Phone and its own StringWriter, which the
 * constructor installs as Console output before anything starts. A test calls Start, with null for
 * the manifest's default page or with a launch URI, then sends Do the same text commands a user
 * would type. Status reads the tblStatus text of the current page, and Count tallies captured
 * lines by their prefix.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using PhoneMusicKiller.Unit;
using PhoneMusicKiller.Views;
using Xunit;

// One class: the tests share the phone's static state.
public class JobTests
{
    private const string Welcome = "欢迎使用音乐终结者，您可以通过点击上方按钮关闭音乐播放状态栏。";
    private const string Killed = "成功关闭音乐播放状态栏！";
    private readonly StringWriter output = new StringWriter();
    private readonly Phone phone = new Phone();

    public JobTests()
    {
        // This is set before Start, so every line printed during the test lands in output. xUnit
        // builds a new instance for each test, so each test reads only its own lines.
        Console.SetOut(output);
    }

    private string Status
    {
        // If the page has no tblStatus, FindName gives null and reading Text throws a
        // NullReferenceException, which fails the test rather than returning null.
        get { return ((TextBlock)((PhoneApplicationPage)phone.App.RootFrame.Content).FindName("tblStatus")).Text; }
    }

    private int Count(string line)
    {
        // Lines are split on '\n' only, so a trailing '\r' stays on each line, which does not
        // affect StartsWith. A prefix that appears mid-line is not counted.
        return output.ToString().Split('\n').Count(l => l.StartsWith(line));
    }

    [Fact]
    public void StartFromAppListShowsWelcome()
    {
        phone.Start(null);
        Assert.IsType<MainView>(phone.App.RootFrame.Content);
        Assert.Same(phone.App.RootFrame, phone.App.RootVisual);
        Assert.Equal(Welcome, Status);
    }

    [Fact]
    public void TapStopsTheMusicTwice()
    {
        phone.Start(null);
        phone.Do("tap cbtnKillMusic");
        Assert.Equal(Killed, Status);
        Assert.Equal(2, Count("[Player] playing 关闭音乐"));
    }

    [Fact]
    public void TapShowsWhyWhenTheClipCannotPlay()
    {
        string clip = Path.Combine(AppContext.BaseDirectory, "Assets", "Music", "ResultsEarcon.mp3");
        // Moving the clip makes File.OpenRead in MediaPlayer.Play throw, and the page is expected
        // to show that exception's message inside its status text.
        File.Move(clip, clip + ".off");
        try
        {
            phone.Start(null);
            phone.Do("tap cbtnKillMusic");
        }
        finally
        {
            // The file is restored in finally, before the assert, so a failed tap cannot leave it
            // missing for later tests.
            File.Move(clip + ".off", clip);
        }
        Assert.Equal("关闭音乐过程中遇到了异常，[Could not find file '" + clip + "'.]！", Status);
    }

    [Theory]
    [InlineData("/Views/MainView.xaml?type=MusicKiller", Killed)]
    [InlineData("/Views/MainView.xaml?type=Other", Welcome)]
    public void OnlyTheTileLaunchStopsTheMusic(string uri, string status)
    {
        // The type value reaches the page through NavigationContext.QueryString, and only
        // MusicKiller is expected to stop the music at launch.
        phone.Start(uri);
        Assert.Equal(status, Status);
    }

    [Fact]
    public void PinningTwiceLeavesOneTile()
    {
        phone.Start(null);
        phone.Do("tap 固定到开始屏幕");
        phone.Do("tap 固定到开始屏幕");
        // The second tap makes ShellTile.Create throw for the same URI, so one tile remains
        // however the app reacts. The tile list is static, so Single also relies on no other test
        // pinning.
        Assert.Equal("/Views/MainView.xaml?type=MusicKiller", ShellTile.ActiveTiles.Single().NavigationUri.ToString());
        Assert.Contains("[Start] pinned 音乐终结者, background /Assets/Images/MusicKiler.png", output.ToString());
    }

    [Fact]
    public void RateOpensTheReviewPage()
    {
        phone.Start(null);
        phone.Do("tap 评价");
        Assert.Contains("[Store] review page of app {52259447-cdc3-4ce6-a426-734456b4017b}", output.ToString());
    }

    [Fact]
    public void FeedbackOpensTheComposeScreenOnlyForAValidAddress()
    {
        phone.Start(null);
        phone.Do("tap 意见反馈");
        Assert.Contains("[Mail] To: feedback@mail.example | Subject: 音乐终结者-意见反馈 | Body: \n", output.ToString());
        // The address in this call is expected to fail the check and return false without
        // printing, which the count of one that follows confirms.
        Assert.False(new SendEmail().SendEmailFrom("feedback.mail.example", "", ""));
        Assert.Equal(1, Count("[Mail]"));
    }

    [Fact]
    public void KillMusicHandleStopsTheMusicAndPassesBack()
    {
        phone.Start(null);
        object first = phone.App.RootFrame.Content;
        phone.Do("open /Views/KillMusicHandle.xaml");
        // Opening the handle page alone is expected to play the clip twice.
        Assert.Equal(2, Count("[Player] playing 关闭音乐"));
        phone.Do("open /Views/MainView.xaml");
        phone.Do("back");
        // Back must return the very first MainView instance. That holds only if, after the handle
        // page and a new MainView were opened, the top of the back stack is that first page.
        Assert.Same(first, phone.App.RootFrame.Content);
    }

    [Fact]
    public void BackOnTheFirstPageClosesTheApp()
    {
        phone.Start(null);
        bool closed = false;
        PhoneApplicationService.Current.Closing += (s, e) => closed = true;
        // The back stack is empty on the first page, so Do takes the close branch, which raises
        // Closing and clears Running.
        phone.Do("back");
        Assert.True(closed);
        Assert.False(phone.Running);
    }

    [Fact]
    public void AMissingPageEndsTheApp()
    {
        phone.Start(null);
        bool failed = false, unhandled = false;
        phone.App.RootFrame.NavigationFailed += (s, e) => failed = true;
        phone.App.UnhandledException += (s, e) => unhandled = true;
        // The NavigationFailed handler leaves Handled false, so Navigate throws. Run then raises
        // UnhandledException, whose handler also leaves Handled false, so the app stops running.
        phone.Do("open /Views/Missing.xaml");
        Assert.True(failed && unhandled);
        Assert.False(phone.Running);
    }
}
