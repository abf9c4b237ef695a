/*
 * Checks each game behaviour by building scenes through Scenes.Register and driving Engine frames
 * directly, without the console host. Load resets the started and destroyed lists after the
 * builder runs, then plays one frame so every script's Start has run. The other helpers hold keys
 * for a count of frames, wait on a condition, or read the player, the lives float and the star
 * text by object name. Engine.Load clears the scene, pending destructions, contacts and ignored
 * pairs, but not the held keys, the clock or the registered builders, so each test begins by
 * loading a scene.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// the stand-in keeps static state
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// each job of the game, played through the example's scenes
public class GameTests
{
    // loads a scene through the example's builders and plays its first frame
    static void Load(int index)
    {
        // Registering again overwrites the same keys of the static builder dictionary.
        Scenes.Register();
        Engine.Load(index);
        // The lists are cleared before the first frame, so clips started by Start remain in them
        // while anything left over from an earlier test is gone.
        Engine.started.Clear();
        Engine.destroyed.Clear();
        Engine.Frame();
    }

    static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    static void Play(int frames, params KeyCode[] keys)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame(keys);
        }
    }

    // plays frames until done, 600 at most, and tells how many it took
    static int Until(Func<bool> done)
    {
        int frames = 0;
        // It returns 0 if the condition already holds, and 600 if it never does.
        for (; !done() && frames < 600; frames++)
        {
            Engine.Frame();
        }
        return frames;
    }

    static int Scene => SceneManager.GetActiveScene().buildIndex;
    /// <summary>
    /// This throws when no object is named Player, which is every scene except the level.
    /// </summary>
    static Transform Player => Find("Player").transform;
    static float Lives => Find("Lives").GetComponent<Animator>().GetFloat("Lives");
    static string Stars => Find("StarNumber").GetComponent<Text>().text;

    // a frame apart from any contact, puts the player on the ground at x and plays a frame
    static void Touch(float x)
    {
        Engine.Frame();
        Player.position = new Vector3(x, 1.5f, 0f);
        // OnTriggerEnter goes only to pairs not in contact at the end of the previous frame, so
        // jumping straight into an overlap counts as a new contact in this frame.
        Engine.Frame();
    }

    // how much the player's fall speeds up over a frame with these keys held
    static float Pull(params KeyCode[] keys)
    {
        float y0 = Player.position.y;
        Engine.Frame(keys);
        float y1 = Player.position.y;
        Engine.Frame(keys);
        // This is the fall in the second frame minus the fall in the first. For example, drops of
        // 0.1 then 0.12 give -0.1 - (-0.12) = 0.02, so a smaller result means gentler gravity.
        return (y1 - y0) - (Player.position.y - y1);
    }

    // how far the player rises over the next 10 frames
    static float Rise()
    {
        float y = Player.position.y;
        Play(10);
        // The result is negative if the player ends lower.
        return Player.position.y - y;
    }

    [Fact]
    public void TitlePlaysItsMusicAndItsButtonsLoadTheLevelAndHowToPlay()
    {
        Load(0);
        Assert.Contains("title", Engine.started);
        // The button method is called directly, and the load it asks for happens at the end of the
        // next frame.
        Find("StartButton").GetComponent<StartButtonScript>().StartButton();
        Engine.Frame();
        Assert.Equal(1, Scene);
        Load(0);
        Find("HowToPlayButton").GetComponent<HowToPlayButtonScript>().HowToPlayButton();
        Engine.Frame();
        Assert.Equal(2, Scene);
    }

    [Theory]
    [InlineData(2, "howToPlay")]
    [InlineData(4, "gameOver")]
    [InlineData(5, null)]
    public void BackButtonPlaysItsSoundAndLoadsTheTitle(int index, string music)
    {
        Load(index);
        if (music != null)
        {
            // The win scene has no music object, hence the null case.
            Assert.Contains(music, Engine.started);
        }
        Find("BackButton").GetComponent<BackButtonScript>().BackButton();
        // Engine.Load does not clear started, so the button clip from this frame is still there
        // after the title loads.
        Engine.Frame();
        Assert.Contains("button", Engine.started);
        Assert.Equal(0, Scene);
    }

    [Fact]
    public void CameraFollowsThePlayerAndPlaysTheLevelMusic()
    {
        Load(1);
        Assert.Contains("level", Engine.started);
        Player.position = new Vector3(20f, 1.5f, 0f);
        Play(20);
        float camera = Find("Main Camera").transform.position.x;
        // After 20 frames the damped camera is only partway to x 20. After 140 it matches to one
        // decimal.
        Assert.InRange(camera, 1f, 19f);
        Play(120);
        Assert.Equal(20f, Find("Main Camera").transform.position.x, 1);
    }

    [Fact]
    public void RightSpeedsUpWhileHeldAndLeftTurnsWithTheSpeedFromOne()
    {
        Load(1);
        Play(10, KeyCode.RightArrow);
        float x = Player.position.x;
        Engine.Frame(KeyCode.RightArrow);
        float early = Player.position.x - x;
        Play(30, KeyCode.RightArrow);
        x = Player.position.x;
        Engine.Frame(KeyCode.RightArrow);
        // The step per frame after 41 frames held is larger than after 11, and a localScale.x of 5
        // means facing right.
        Assert.True(Player.position.x - x > early);
        Assert.Equal(5f, Player.localScale.x);

        Engine.Frame(KeyCode.LeftArrow);
        x = Player.position.x;
        Engine.Frame(KeyCode.LeftArrow);
        // One frame at speed 1 to the left moves -1/60, about -0.0167, checked to 4 decimals.
        Assert.Equal(-1f * Time.deltaTime, Player.position.x - x, 4);
        Assert.Equal(-5f, Player.localScale.x);
    }

    [Fact]
    public void LevelEdgesPutThePlayerBack()
    {
        Load(1);
        Play(400, KeyCode.LeftArrow);
        // The ground reaches -25, so at -20 the player still stands on it. The check allows 0.1
        // either side.
        Assert.InRange(Player.position.x, -20.1f, -19.9f);
        Assert.Contains("extraLife", Engine.started);
        Player.position = new Vector3(152.6f, 1.5f, 0f);
        Play(10, KeyCode.RightArrow);
        Assert.InRange(Player.position.x, 152.4f, 152.6f);
    }

    [Fact]
    public void SpaceJumpsASecondPressGlidesAndAThirdEndsTheGlide()
    {
        Load(1);
        // Space counts as down only in the first frame it is held.
        Engine.Frame(KeyCode.Space);
        Assert.Contains("jump", Engine.started);
        Assert.True(Player.position.y > 1.5f);
        Play(5);
        // Five frames after the jump, Pull measures plain gravity with no keys held.
        float fall = Pull();
        Engine.Frame(KeyCode.Space);
        // Space stays held through Pull, so no new key-down happens there and only the press just
        // before counts as the second.
        Assert.True(Pull(KeyCode.Space) < fall);
        Engine.Frame();
        // The empty frame releases Space, so this frame is a fresh third press.
        Engine.Frame(KeyCode.Space);
        Assert.Equal(fall, Pull(KeyCode.Space), 4);
    }

    [Fact]
    public void AfterThePowerUpEveryPressJumpsForTenSeconds()
    {
        Load(1);
        Touch(50f);
        Engine.Frame(KeyCode.Space);
        // The second press comes 35 frames after the first. With the power-up it jumps again,
        // rising over 1 in the next 10 frames.
        Play(34);
        Engine.Frame(KeyCode.Space);
        Assert.True(Rise() > 1f);
        // 610 frames is about 10.2 s, past the ten seconds, so the same presses no longer lift the
        // player.
        Play(610);
        Engine.Frame(KeyCode.Space);
        Play(34);
        Engine.Frame(KeyCode.Space);
        Assert.True(Rise() < 0f);
    }

    [Theory]
    [InlineData(10f, 4.5f, KeyCode.DownArrow)]
    [InlineData(22f, 4.25f, KeyCode.S)]
    public void PlayerJumpsUpThroughAPlatformLandsOnItAndDropsThroughIt(float x, float top, KeyCode down)
    {
        Load(1);
        Touch(x);
        Engine.Frame(KeyCode.Space);
        // Eighty frames are enough to rise above the platform and come to rest on it. The expected
        // heights follow from the platform tops in Scenes.
        Play(80);
        Assert.Equal(top, Player.position.y, 2);
        Engine.Frame(down);
        Play(80);
        Assert.Equal(1.5f, Player.position.y, 2);
    }

    [Fact]
    public void ProjectileFliesTheWayThePlayerFacesAndDestroysTheGolfie()
    {
        Load(1);
        // At x 54 the player overlaps none of the triggers, which lie at 50 and 58.
        Touch(54f);
        Engine.Frame(KeyCode.LeftArrow);
        Engine.Frame(KeyCode.X);
        Play(10);
        Assert.True(Find("Projectile(Clone)").transform.position.x < Player.position.x);
        Engine.Frame(KeyCode.RightArrow);
        Engine.Frame(KeyCode.X);
        Until(() => Find("Golfie") == null);
        Assert.Null(Find("Golfie"));
        Assert.Contains("death", Engine.started);
        Assert.Contains("Projectile(Clone)", Engine.destroyed);
        // Both shots share the name Projectile(Clone). The one that hit the golfie is in
        // destroyed, while the one fired left is still found.
        Assert.NotNull(Find("Projectile(Clone)"));
    }

    [Fact]
    public void GolfieTurnsAtItsCollidersAndTouchingItCostsALife()
    {
        Load(1);
        Transform golfie = Find("Golfie").transform;
        Play(90);
        // The sign of localScale.x gives the heading: negative while moving right from 65 toward
        // the marker at 72, positive after turning back toward 58.
        Assert.True(golfie.localScale.x < 0f);
        Assert.InRange(golfie.position.x, 66f, 72f);
        Play(180);
        Assert.True(golfie.localScale.x > 0f);
        Assert.InRange(golfie.position.x, 58f, 66f);
        Touch(golfie.position.x);
        // The extra frame lets the hit take effect: the player goes back to x 0 and loses a life.
        Engine.Frame();
        Assert.Equal(0f, Player.position.x, 1);
        Assert.Equal(2f, Lives);
    }

    [Fact]
    public void SpikesPutThePlayerBackAndCostALifeAndTheStars()
    {
        Load(1);
        // Touching the star at 30 counts one, since the start at 0 is 5 away from the star at 5.
        Touch(30f);
        Assert.Equal("1", Stars);
        Touch(36f);
        Engine.Frame();
        Assert.Equal(0f, Player.position.x, 1);
        Assert.Equal(2f, Lives);
        // Hitting the spikes also resets the star count to zero.
        Assert.Equal("0", Stars);
        Assert.Contains("extraLife", Engine.started);
        // a new level starts with full lives on show
        Load(1);
        Assert.Equal(3f, Lives);
    }

    [Fact]
    public void LosingTheThirdLifeLoadsGameOverAndTheLivesAreThreeAgain()
    {
        Load(1);
        Assert.Equal(3f, Lives);
        Touch(36f);
        Engine.Frame();
        Assert.Equal(2f, Lives);
        Touch(36f);
        Engine.Frame();
        Assert.Equal(1f, Lives);
        Touch(36f);
        // The third hit loads scene 4 at the end of Touch's second frame.
        Assert.Equal(4, Scene);
        Engine.Load(1);
        // Here the engine is loaded directly, without the Load helper, and one frame restores the
        // lives to 3.
        Engine.Frame();
        Assert.Equal(3f, Lives);
    }

    [Fact]
    public void EachStarCollectedCountsOnePlaysItsSoundAndIsGone()
    {
        Load(1);
        Play(120, KeyCode.RightArrow);
        Assert.Equal("1", Stars);
        Assert.Contains("collect", Engine.started);
        // 120 frames of walking right pass only the star at 5, so exactly one object has been
        // destroyed.
        Assert.Equal(new[] { "Star" }, Engine.destroyed);
        Touch(30f);
        Assert.Equal("2", Stars);
        Assert.Null(Find("Star"));
    }

    [Fact]
    public void PowerUpSavesTheCheckpointPlaysItsSoundAndIsGone()
    {
        Load(1);
        Touch(50f);
        Assert.Contains("powerUp", Engine.started);
        Assert.Null(Find("PowerUp"));
        Touch(36f);
        // After the power-up, the spikes return the player to x 50 instead of 0.
        Assert.Equal(50f, Player.position.x, 1);
    }

    [Fact]
    public void WindmillBlowsForTwoSecondsHoldingThePlayerOnTheGroundAndPushingItBackInTheAir()
    {
        Load(1);
        Animator windmill = Find("Windmill").GetComponent<Animator>();
        Player.position = new Vector3(75f, 1.5f, 0f);
        int wait = Until(() => windmill.GetBool("blowing"));
        // The wait before the first blow lies between 0.5 and 2.05 s, which is 30 to 123 frames.
        // The blow clip is not started while the player stands at 75.
        Assert.InRange(wait * Time.deltaTime, 0.5f, 2.05f);
        Assert.DoesNotContain("blow", Engine.started);
        Player.position = new Vector3(90f, 1.5f, 0f);
        Play(30, KeyCode.RightArrow);
        Assert.Contains("blow", Engine.started);
        // On the ground under the windmill, a held RightArrow leaves the player at about 90.
        Assert.Equal(90f, Player.position.x, 1);
        Engine.Frame(KeyCode.Space);
        Play(10);
        Assert.True(Player.position.x < 85f);
        // 41 frames of the blow have already passed (30 + 1 + 10), so the total is about 120
        // frames, or 2 s.
        int blowing = 41 + Until(() => !windmill.GetBool("blowing"));
        Assert.InRange(blowing, 118, 122);
    }

    [Fact]
    public void ShardPlaysTheWinSoundAndLoadsTheWinScene()
    {
        Load(1);
        Touch(150f);
        Assert.Contains("win", Engine.started);
        // The shard's load happens at the end of Touch's second frame.
        Assert.Equal(5, Scene);
    }

    [Fact]
    public void FallingOffLoadsHowToPlay()
    {
        Load(1);
        // x 43 lies in the ground gap from 40 to 46, so the player falls until the scene changes,
        // within the 600-frame cap.
        Touch(43f);
        Until(() => Scene != 1);
        Assert.Equal(2, Scene);
    }
}
