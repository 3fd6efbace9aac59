/*
 * Runs two engine-only scripts through Engine's frame loop: GameTime's two-digit minute and second
 * strings, and WaitResponController's canvas, which is placed under Canvas, hidden and shown
 * again. The assembly attribute turns off parallel tests, since Engine, NetMgr and PlayerPrefs are
 * static state that every test class shares.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The scripts that stand on the engine alone, run in the stand-in's frame loop.
public class EngineScriptsTests
{
    /// <summary>
    /// Clears the objects and time left over from earlier tests.
    /// </summary>
    public EngineScriptsTests() { Engine.Reset(); }

    [Fact]
    public void GameTimeCountsSecondsAndRollsOverIntoMinutes()
    {
        GameTime time = new GameObject("Clock").AddComponent<GameTime>();
        // 5.5 s of frames reads "05", so the seconds are truncated, not rounded.
        Engine.Run(5.5f);
        Assert.Equal("00", time.GetMin());
        Assert.Equal("05", time.GetScen());
        // The first loop steps until the seconds read 59 and the second until they change; at 60 s
        // the minutes become "01" and the seconds wrap to "00". The bounds of 3000 and 100 steps
        // end the loops if the clock never gets there.
        for (int i = 0; i < 3000 && time.GetScen() != "59"; i++) Engine.Step();
        for (int i = 0; i < 100 && time.GetScen() == "59"; i++) Engine.Step();
        Assert.Equal("01", time.GetMin());
        Assert.Equal("00", time.GetScen());
    }

    [Fact]
    public void WaitResponControllerShowsItsCanvasUnderCanvasAndHidesIt()
    {
        Boot.MakeScene();
        GameObject canvas = GameObject.Find("Canvas");
        WaitResponController.GetInstance().LoadWaitResponseCanvas();
        GameObject wait = GameObject.Find("Canvas/WaitResponseCanvas");
        Assert.NotNull(wait);
        Assert.Same(canvas.transform, wait.transform.parent);
        Assert.True(wait.activeSelf);
        WaitResponController.GetInstance().Hidden();
        Assert.False(wait.activeSelf);
        // Loading again makes the object found earlier active again.
        WaitResponController.GetInstance().LoadWaitResponseCanvas();
        Assert.True(wait.activeSelf);
    }
}
