/*
 * Drives the title, the versus scene, the companions, the ending and the scrolling backgrounds,
 * one input line a frame of 1/60 s. Versus tests mostly begin with "*180", three seconds in which
 * no player moves or fires. Health counters such as sentou.currentHealth are static and are set or
 * read across scene loads.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class Title
{
    [Fact]
    public void ArrowChoosesTheModeSpaceBlinksAndEscQuits()
    {
        Start("TitleScene");
        var press = Find<Renderer>("press Space");
        // 20 frames is a third of a second: the prompt is hidden after 20 frames and shown again
        // after 40.
        Play("*20");
        Assert.False(press.enabled);
        Play("*20");
        Assert.True(press.enabled);
        Play("DownArrow\n\nSpace");
        Assert.Equal("gamescene", Engine.sceneName);

        Start("TitleScene");
        // Down then Up returns to the first choice, which leads to the solo select scene.
        Play("DownArrow\n\nUpArrow\n\nSpace");
        Assert.Equal("SelectScene2", Engine.sceneName);

        Start("TitleScene");
        Play("Escape");
        Assert.True(Engine.quit);
    }
}

public class Versus
{
    [Fact]
    public void P1sShotsTakeP2From10To0AndTheEndingLoads()
    {
        Start("gamescene");
        Play("*180");
        GameObject shot = null;
        PlayUntil("Fire1", () => (shot = Engine.objects.FirstOrDefault(o => o.name == "P1 Bullet(Clone)" && o.transform.position.x == 0)) != null);
        PlayUntil("\n", () => sentou2.currentHealth2 < 10);
        Assert.False(shot.activeSelf);
        Assert.Equal(9f, Find<Slider>("P2 HP").value);
        var effect = GameObject.Find("hitEffect(Clone)");
        Assert.Equal(4f, effect.transform.position.y);
        // 45 frames, 0.75 s, is enough for the hit effect to be destroyed.
        Play("*45");
        Assert.DoesNotContain(effect, Engine.objects);

        PlayUntil("Fire1", () => Engine.sceneName == "EndingScene");
        Assert.Equal(0, sentou2.currentHealth2);
        Assert.Equal(10, sentou.currentHealth);
    }

    [Fact]
    public void NoPlayerMovesOrFiresForThreeSeconds()
    {
        Start("gamescene");
        // 170 frames, 2.83 s, is inside the three seconds. Twenty more frames pass them, and P2
        // then moves with LeftArrow.
        Play("A Fire1 Horizontal1=-1*170");
        Assert.Equal(0f, GameObject.Find("P1").transform.position.x);
        Assert.Equal(10, sentou2.currentHealth2);
        Play("LeftArrow*20");
        Assert.True(GameObject.Find("P2").transform.position.x < 0);
    }

    [Fact]
    public void PlayersAndCompanionsStayOnScreen()
    {
        Start("gamescene");
        Play("*180\nHorizontal1=1 Horizontal3=1*600");
        // 8.389 is 5 × 1920 / 1080 ≈ 8.889, the default camera's half-width, less 0.5, half of a
        // 1x1 sprite. So 600 frames to the right end against the edge.
        Assert.Equal(8.389f, GameObject.Find("P1").transform.position.x, 0.001f);
        Assert.Equal(8.389f, GameObject.Find("P1 Companion").transform.position.x, 0.001f);
    }

    [Fact]
    public void HalfTheDamageMarksShowAt7AndAllAt4()
    {
        Start("gamescene");
        GameObject[] marks = { GameObject.Find("P1 damage 1"), GameObject.Find("P1 damage 2") };
        Play("*180");
        // Fire2 is P2's fire, so these hits lower P1's health: no mark at 8, the first at 7, both
        // at 4.
        PlayUntil("Fire2", () => sentou.currentHealth == 8);
        Assert.All(marks, mark => Assert.False(mark.activeSelf));
        PlayUntil("Fire2", () => sentou.currentHealth == 7);
        Assert.True(marks[0].activeSelf);
        Assert.False(marks[1].activeSelf);
        PlayUntil("Fire2", () => sentou.currentHealth == 4);
        Assert.All(marks, mark => Assert.True(mark.activeSelf));
    }

    [Fact]
    public void ABulletThatLeavesTheScreenIsDestroyed()
    {
        Start("gamescene");
        Play("*180\nD*60\nFire1");
        // After a second of D, P1's shot is the only P1 bullet past x 4. It must be destroyed
        // within 90 frames, 1.5 s.
        var shot = Engine.objects.Single(o => o.name == "P1 Bullet(Clone)" && o.transform.position.x > 4);
        Play("*90");
        Assert.DoesNotContain(shot, Engine.objects);
    }

    [Fact]
    public void TheBattleClocksCountWhileBothPlayersLive()
    {
        Start("gamescene");
        Play("*240");
        // After 240 frames, 4 s, the first clock is expected to hold 1 s, the time since the
        // three-second start, and the second clock all 4 s. With P2 at 0, neither moves in the
        // next second.
        Assert.Equal(1f, GameSceneManager.time, 0.05f);
        Assert.Equal(4f, GameSceneManager2.time, 0.05f);
        sentou2.currentHealth2 = 0;
        Play("*60");
        Assert.Equal(1f, GameSceneManager.time, 0.05f);
        Assert.Equal(4f, GameSceneManager2.time, 0.05f);
    }
}

public class Companions
{
    [Fact]
    public void ACompanionFiresWithItsButtonAndAHitCostsItHealth()
    {
        Start("gamescene");
        var companion = Find<nakamadown>("P1 Companion");
        string printed = Printed(() =>
        {
            // The companion fires with Fire2 after 20 frames, still inside the three-second start.
            Play("*20\nFire2");
            Assert.Equal(-4f, Engine.objects.Single(o => o.name == "P2 Bullet(Clone)").transform.position.x);
            PlayUntil("\n", () => companion.currentHealth2 < 100);
        });
        Assert.Equal(99, companion.currentHealth2);
        Assert.Equal(-3f, GameObject.Find("hitEffect2(Clone)").transform.position.y);
        Assert.Contains("Play hit", printed);
    }

    [Fact]
    public void ACompanionAt0LeavesTheField()
    {
        Start("gamescene");
        var companion = Find<nakamaup>("P2 Companion");
        // The lowered maximum is set before the first frame, so 90 frames of P1's fire can bring
        // the companion to 0.
        companion.maxHealth2 = 2;
        Play("Fire1*90");
        Assert.Equal(0, companion.currentHealth2);
        Assert.False(companion.gameObject.activeSelf);
    }
}

public class Ending
{
    [Fact]
    public void TheWinnersBannerShowsAndSpaceGoesToTheTitle()
    {
        // The counters are static and outlive the scene load, so they are set before Start.
        // Changing them mid-scene must flip the banners on the next frame.
        sentou.currentHealth = 3;
        sentou2.currentHealth2 = 0;
        Start("EndingScene");
        GameObject p1Win = GameObject.Find("P1 WIN"), p2Win = GameObject.Find("P2 WIN");
        Play("\n");
        Assert.True(p1Win.activeSelf);
        Assert.False(p2Win.activeSelf);
        sentou.currentHealth = 0;
        sentou2.currentHealth2 = 5;
        Play("\n");
        Assert.False(p1Win.activeSelf);
        Assert.True(p2Win.activeSelf);
        Play("Space");
        Assert.Equal("TitleScene", Engine.sceneName);
    }
}

public class Backgrounds
{
    [Fact]
    public void EachTileWrapsFromMinus17To12Point8()
    {
        Start("gamescene");
        var tiles = new[] { "Haikei_A", "Haikei_B", "Haikei_C" }.Select(GameObject.Find).ToList();
        var starts = tiles.Select(tile => tile.transform.position.y).ToList();
        Play("*900");
        // 900 frames is 15 s. Each tile should end 30 units lower, wrapped up once by 29.8, the
        // distance from -17 to 12.8.
        for (int i = 0; i < tiles.Count; i++) Assert.Equal(starts[i] - 30f + 29.8f, tiles[i].transform.position.y, 0.05f);
    }
}
