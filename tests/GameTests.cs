/*
 * The tests inherit Game, so each new xUnit instance builds a fresh set of objects. They then
 * drive the menu, the finish sequence and the stick by calling handlers and running frames by
 * hand. Console output is read back from a per-test writer, while PlayerPrefs (a file) and the
 * static object list carry over between tests.
 */
using System;
using UnityEngine;
using Xunit;
using static UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager;

public class GameTests : Game
{
    readonly System.IO.StringWriter log = new();
    static float Horizontal => GetAxis("Horizontal");

    /// <summary>
    /// Game's constructor has already run its first frame before this line, so that frame's output
    /// is not in log.
    /// </summary>
    public GameTests() => Console.SetOut(log);

    [Fact]
    public void MenuOpening()
    {
        PlayerPrefs.SetInt("launches", 2);
        PlayerPrefs.SetInt("Save", 1);
        var third = new Game().menu;
        var fourth = new Game().menu;
        // With the stored count at 2, the test expects Rate us to be hidden on the next menu that
        // starts and shown on the one after it.
        Assert.Equal((false, true, true), (third.rateUs.activeSelf, third.btnContinue.activeSelf, fourth.rateUs.activeSelf));
        PlayerPrefs.SetInt("launches", 0);
        new GameObject().AddComponent<MainMenuController>().btnContinue = new();
        Engine.RunFrame(0);
        Assert.Equal(0, PlayerPrefs.GetInt("launches", 0));
    }

    [Fact]
    public void MenuButtons()
    {
        PlayerPrefs.SetInt("Save", 1);
        menu.BtnContinue();
        Assert.Equal(1, PlayerPrefs.GetInt("Save", 0));
        menu.BtnPlay();
        Assert.Equal(0, PlayerPrefs.GetInt("Save", 0));
        Assert.Equal(("Loading...", "Loading..."), (menu.playBtnText.text, menu.continueBtnText.text));
        menu.BtnAch();
        menu.BtnLidears();
        menu.BtnMoreGames();
        menu.BtnRateUs();
        Assert.EndsWith("1\nLoaded scene 1\nPlay Games achievements\nPlay Games leaderboard 0\n"
            + "Opened URL market://search?q=pub:CyneVik\nOpened URL market://details?id=com.cynevik.game\n", log.ToString());
    }

    [Fact]
    public void Finish()
    {
        finish.Finish();
        // At 6.9 s the flashlight must be off while an invoke is still pending. At 7.1 s scene 0
        // has loaded, so the invoke's delay lies between the two.
        Engine.RunFrame(6.9f);
        Assert.False(finish.fm.gameObject.activeSelf);
        Assert.True(finish.GetComponent<AudioSource>().isPlaying && finish.IsInvoking());
        Engine.RunFrame(0.2f);
        Assert.EndsWith("Loaded scene 0\n", log.ToString());
    }

    [Fact]
    public void Stick()
    {
        stick.debug = true;
        var touch = Drag(30, 40);
        Engine.RunFrame(0);
        // The drag (30, 40) is 50 long, which is above the 37.5 limit, so it is scaled by 0.75 to
        // (22.5, 30). That gives axes of 22.5/37.5 = 0.6 and 30/37.5 = 0.8, and puts the knob at
        // 200 + 22.5.
        Assert.EndsWith("deltaRaw : (22.50, 30.00)\nmaxMagnitude : 37.5\nanalogSens: 1\n", log.ToString());
        Assert.Equal((222.5f, 0.6f, 0.8f), (stick.stickTransform.position.x, Horizontal, GetAxis("Vertical")));
        stick.OnPointerUp(touch);
        stick.OnEndDrag(touch);
        Assert.False(stick.stickBaseTransform.gameObject.activeSelf);
        Assert.Equal(0, Horizontal);
        // A drag of 3 gives 3/37.5 = 0.08, which is expected to read as 0. A drag of 15 gives
        // 15/37.5 = 0.4, and digital mode then gives a full 1.
        Drag(3, 0);
        Assert.Equal(0, Horizontal);
        Drag(15, 0);
        Assert.Equal(0.4f, Horizontal);
        stick.isAnalog = false;
        Drag(15, 0);
        Assert.Equal(1, Horizontal);
        stick.gameObject.SetActive(false);
        stick.gameObject.SetActive(true);
        Assert.Equal(0, Horizontal);
    }

    [Fact]
    public void HoldAfterSwipe()
    {
        stick.holdAfterSwipe = true;
        stick.OnEndDrag(Drag(15, 0));
        Assert.Equal(0.4f, Horizontal);
        Engine.RunFrame(0.3f);
        Assert.Equal(0, Horizontal);
        stick.OnEndDrag(Drag(15, 0));
        stick.ClearAxis();
        stick.OnDrag(new());
        Assert.Equal(0, Horizontal);
        Assert.False(stick.stickTransform.gameObject.activeSelf);
    }
}
