/*
 * Drives the solo scenes through Game's Play, one input line a frame of 1/60 s. It checks the mode
 * menus, the easy, hard and hell boss fights with their endings, and the player's rules on speed,
 * hit stun, health and the 30-second limit. Each test loads its scene afresh, but health counters
 * such as sentou3.currentHealth3 are static fields that tests read and overwrite directly.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static Game;

public class ModeSelect
{
    [Fact]
    public void DownFocusesHardInYellowAndSpaceStartsIt()
    {
        Start("SelectScene2");
        // The empty line is one frame with nothing held, so DownArrow lands after the scene's
        // first frame has run.
        Play("\nDownArrow");
        Assert.Equal("Hard", EventSystem.current.currentSelectedGameObject.name);
        Assert.Equal(Color.yellow, Find<Button>("Hard").colors.normalColor);
        Assert.Equal(Color.white, Find<Button>("Easy").colors.normalColor);
        Play("Space");
        Assert.Equal("SoloScene2", Engine.sceneName);
    }

    [Fact]
    public void WithoutTheEventSystemsNavigationTheScriptMovesTheFocusOneButton()
    {
        Start("SelectScene2");
        Play("\n");
        EventSystem.current.sendNavigationEvents = false;
        // With sendNavigationEvents off the EventSystem's Update returns early, so any move comes
        // from the scene's script. The empty lines release the arrow so each press is a new
        // key-down. Down, Down, Up from Easy ends on Hard.
        Play("DownArrow\n\nDownArrow\n\nUpArrow");
        Assert.Equal("Hard", EventSystem.current.currentSelectedGameObject.name);
    }

    [Fact]
    public void AButtonWithNoSceneNameLogsTheErrorAndLoadsNothing()
    {
        Start("SelectScene2");
        // Three Down presses from Easy reach the fourth button, whose scene name is emptied here.
        // Space on it must log the error and stay in SelectScene2.
        Find<ModeSelectionManager>("ModeSelectionManager").SoloScene4 = "";
        string printed = Printed(() => Play("\nDownArrow\n\nDownArrow\n\nDownArrow\n\nSpace\n\n"));
        Assert.Contains("シーン名が設定されていません！", printed);
        Assert.Equal("SelectScene2", Engine.sceneName);
    }

    [Fact]
    public void TwoButtonSelectGetsItsFocusBackAndDownSpaceGoesToTheTitle()
    {
        Start("SelectScene");
        Play("\n");
        // Clearing the focus checks that a frame later the scene hands it back to Versus.
        EventSystem.current.SetSelectedGameObject(null);
        Play("\n");
        Assert.Equal("Versus", EventSystem.current.currentSelectedGameObject.name);
        Play("DownArrow\n\nSpace");
        Assert.Equal("TitleScene", Engine.sceneName);
    }
}

public class SoloModes
{
    [Fact]
    public void EasyPlayersShotsBringTheBossTo0AndItFiresBack()
    {
        Start("SoloScene");
        // PlayUntil gives up after 3600 frames without failing, so a condition that never holds
        // shows up in the asserts that follow.
        PlayUntil("Fire1", () => sentou4.currentHealth4 < 10);
        Assert.NotNull(GameObject.Find("Boss Bullet(Clone)"));
        Assert.Equal(9f, Find<Slider>("Boss HP").value);
        PlayUntil("Fire1", () => Engine.sceneName != "SoloScene");
        Assert.Equal("SoloEndingScene2", Engine.sceneName);
    }

    [Fact]
    public void HardBossJumpsOnAHit()
    {
        Start("SoloScene2");
        PlayUntil("Fire1", () => sentou5.currentHealth4 < 10);
        // Subtracting the sway term sin(5t)·1.5 leaves the sway's centre, which a hit is expected
        // to move off 0.
        float swayCentre = GameObject.Find("Boss").transform.position.x - Mathf.Sin(Time.time * 5f) * 1.5f;
        Assert.NotEqual(0f, swayCentre, 0.0001f);
    }

    [Fact]
    public void HellHitTakesASecondOffTheTimerAndTheTimerEndsTheGame()
    {
        Start("SoloScene3");
        float start = Time.time;
        var timer = Find<HellTimer>("HellTimer");
        PlayUntil("Fire1", () => sentou3.currentHealth3 < 10);
        Play("\n");
        // The timer starts at 30 and loses the elapsed time plus one second for the hit. For
        // example, after 4.5 s it reads 24.5 and the text shows "25".
        Assert.Equal(30f - (Time.time - start) - 1f, timer.currentTime, 0.01f);
        Assert.Equal(Mathf.Ceil(timer.currentTime).ToString(), Find<Text>("Timer").text);
        PlayUntil("\n", () => Engine.sceneName != "SoloScene3");
        Assert.Equal("SoloEndingScene", Engine.sceneName);
    }

    [Fact]
    public void EscQuitsTheSoloEnding()
    {
        Start("SoloEndingScene");
        Play("Escape");
        Assert.True(Engine.quit);
    }
}

public class SoloRules
{
    [Fact]
    public void LeftShiftHalvesThePlayersSpeed()
    {
        Start("SoloScene");
        Play("D*30");
        float fast = GameObject.Find("Player").transform.position.x;
        Start("SoloScene");
        Play("D LeftShift*30");
        Assert.Equal(fast / 2, GameObject.Find("Player").transform.position.x, 0.001f);
    }

    [Fact]
    public void AHitPlayerCannotMoveOrFireForOneSecond()
    {
        Start("SoloScene");
        PlayUntil("Fire1", () => sentou3.currentHealth3 < 10);
        var player = GameObject.Find("Player").transform;
        var before = Engine.objects.ToList();
        // 55 frames, about 0.92 s, stays inside the second after the hit. Ten more frames pass it,
        // and A must then move the player left.
        Play("A Fire1*55");
        Assert.Equal(0f, player.position.x);
        Assert.DoesNotContain(Engine.objects, o => o.name == "Player Bullet(Clone)" && !before.Contains(o));
        Play("A*10");
        Assert.True(player.position.x < 0);
    }

    [Fact]
    public void APlayerAt0EndsEasyInSoloEndingSceneAndHardInEndingScene()
    {
        Start("SoloScene");
        Play("\n");
        sentou3.currentHealth3 = 1;
        PlayUntil("Fire1", () => Engine.sceneName != "SoloScene");
        Assert.Equal("SoloEndingScene", Engine.sceneName);
        Start("SoloScene2");
        Play("\n");
        sentousolo2.currentHealth3 = 1;
        PlayUntil("Fire1", () => Engine.sceneName != "SoloScene2");
        Assert.Equal("EndingScene", Engine.sceneName);
    }

    [Fact]
    public void EasyAndHardEndAfter30Seconds()
    {
        foreach (var scene in new[] { "SoloScene", "SoloScene2" })
        {
            Start(scene);
            // "*1790" is 1790 frames with nothing held, 29.83 s. Fifteen more frames reach 30.08
            // s, past the limit, in both Easy and Hard.
            Play("*1790");
            Assert.Equal(scene, Engine.sceneName);
            Play("*15");
            Assert.Equal("SoloEndingScene", Engine.sceneName);
        }
    }

    [Fact]
    public void TheTextsFadeInAt10And20Seconds()
    {
        Start("SoloScene");
        Text first = Find<Text>("Text 1"), second = Find<Text>("Text 2");
        // The checks fall at 595, 685, 865 and 1285 frames, that is 9.92, 11.42, 14.42 and 21.42
        // s. Text 1 is clear before 10 s, shown after, then clear again. Text 2 stays clear until
        // past 20 s.
        Play("*595");
        Assert.Equal(0f, first.color.a);
        Play("*90");
        Assert.Equal(1f, first.color.a);
        Play("*180");
        Assert.Equal(0f, first.color.a);
        Assert.Equal(0f, second.color.a);
        Play("*420");
        Assert.Equal(1f, second.color.a);
    }
}
