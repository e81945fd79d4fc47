/*
 * xUnit tests that drive the example's scenes through the stub Player and read what happened from
 * the console output, where every Android call is printed. xUnit builds a new Jobs for each test,
 * so the constructor redirects the console and relaunches scene 0 each time. Static engine state
 * is not reset between tests: Time.time keeps growing and PlayerPrefs and AudioListener.volume
 * carry over. Each test loads the scene it needs, then advances time with Wait.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Program;

// One class, so the tests take the engine's static state in turn.
public class Jobs
{
    readonly StringWriter output = new();

    public Jobs()
    {
        // Debug.Log writes to Console, so the printed Android calls collect in this writer for Ads
        // and the asserts to match.
        Console.SetOut(output);
        Player.Launch(Scenes("Strip", "my-app", "my-flurry"));
        // One frame runs the Start methods of scene 0, which is when the SDK and Flurry calls are
        // printed.
        Wait(0);
    }

    /// <summary>
    /// Counts showAd calls that end with the app id, across the whole output of this test,
    /// including the launch frame.
    /// </summary>
    int Ads() => Regex.Matches(output.ToString(), @"SdkHelper\.showAd\(.*, my-app\)").Count;

    [Fact]
    public void LaunchInitialisesTheAdSdkAndBuildsFlurry()
    {
        Assert.Matches(@"SdkHelper\.init\(.*, my-app\)", output.ToString());
        Assert.Matches(@"FlurryAgent\$Builder.*\.build\(.*, my-flurry\)", output.ToString());
    }

    [Theory]
    [InlineData("Strip")]
    [InlineData("OnlyText")]
    [InlineData("Circle")]
    public void LoadingScreenFadesAfterFourSecondsThenShowsAnAdAndOpensTheMenu(string style)
    {
        Player.Launch(Scenes(style, "my-app", "my-flurry"));
        // 3.9 s is about 196 frames of 0.02 s, just short of four seconds, so the text must still
        // be fully opaque.
        Wait(3.9f);
        Assert.Equal(1, load.text.color.a);
        Wait(0.5f);
        Assert.True(load.text.color.a < 1);
        Assert.Equal(0, Ads());
        // Ten more seconds must be enough to reach scene 1, with exactly one ad shown on the way.
        Wait(10);
        Assert.Equal((1, 1), (Player.scene, Ads()));
    }

    [Fact]
    public void MenuStoresVolumeOneAtFirstLaunchThenSavesTheSliderAndMute()
    {
        // With First at 0, the menu's first frame is expected to store volume 1 over the 0.5 set
        // here.
        PlayerPrefs.SetInt("First", 0);
        PlayerPrefs.SetFloat("Volume", 0.5f);
        SceneManager.LoadScene(1);
        Wait(0);
        Assert.Equal((1, 1), (PlayerPrefs.GetFloat("Volume"), AudioListener.volume));
        menu.volume.value = 0.3f;
        Wait(0);
        Assert.Equal((0.3f, 0.3f), (PlayerPrefs.GetFloat("Volume"), AudioListener.volume));
        menu.muteMusic.isOn = true;
        Wait(0);
        Assert.Equal((0.3f, 0), (PlayerPrefs.GetFloat("Volume"), AudioListener.volume));
        menu.muteMusic.isOn = false;
        Wait(0);
        Assert.Equal(0.3f, AudioListener.volume);
    }

    [Fact]
    public void MenuButtonsEachShowAnAdThenOptionsQuitAndPlay()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        // No frame runs before the buttons are pressed, so the menu's Start has not run yet.
        SceneManager.LoadScene(1);
        menu.Option();
        Assert.True(menu.optionPanel.activeInHierarchy);
        menu.Exit();
        Assert.True(quit);
        menu.Play();
        // One ad for each of Option, Exit and Play gives three.
        Assert.Equal((2, 3), (Player.scene, Ads()));
    }

    [Fact]
    public void GameBarStopsShortThenThePopupAndAnAdComeAndTheWifiIconBlinks()
    {
        SceneManager.LoadScene(2);
        // 65 s is about 3250 frames: long enough for the bar to stop between 0.7 and 0.8 and for
        // the popup to show.
        Wait(65);
        Assert.InRange(game.image.fillAmount, 0.7f, 0.8f);
        Assert.Equal((true, 1), (game.panel.activeInHierarchy, Ads()));
        GameObject wifi = game.wifi.gameObject;
        bool shown = wifi.activeInHierarchy, blinked = false;
        // Fifty frames are one second; a single frame whose state differs from the first one
        // counts as a blink.
        for (int frame = 0; frame < 50; frame++, Wait(0)) blinked |= wifi.activeInHierarchy != shown;
        Assert.True(blinked);
    }

    [Fact]
    public void OkHidesThePopupWithItsAdsAndItIsBackOneAndAHalfSecondsLater()
    {
        SceneManager.LoadScene(2);
        Wait(65);
        game.Ok();
        Assert.Equal((false, 2), (game.panel.activeInHierarchy, Ads()));
        // Together, 1.4 s and 0.2 s bound the popup's return to between 1.4 and 1.6 s after Ok.
        Wait(1.4f);
        Assert.Equal((false, true), (game.panel.activeInHierarchy, game.wifi.gameObject.activeInHierarchy));
        Wait(0.2f);
        Assert.True(game.panel.activeInHierarchy);
    }
}
