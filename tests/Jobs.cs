// One test for each job in shared/JOBS.md, played through the host's own scenes and commands, each
// followed by the rules that job rests on.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit makes a new instance for each test; tests run one at a time because they share the console
/// and the static state of the host and the stubs.
/// </summary>
public class Jobs
{
    private readonly StringWriter output = new StringWriter();

    /// <summary>
    /// The stubs' statics, such as GameObject.all and Time.time, carry over between tests; Start
    /// only clears quit, sets timeScale to 1 and queues a single load of MainMenu, which destroys
    /// the earlier test's objects before the test starts.
    /// </summary>
    public Jobs()
    {
        Console.SetOut(this.output);
        Program.Start();
    }

    /// <summary>
    /// Both helpers look up the live object named Player, so after a level reload they reach the
    /// new player.
    /// </summary>
    private static Vector2 Velocity => Player<Rigidbody2D>().linearVelocity;

    private static T Player<T>() => GameObject.Find("Player").GetComponent<T>();

    /// <summary>
    /// A y of 0.5 puts a 1 by 1 box on the ground: its bottom is at 0.5 - 0.5 = 0, the ground's
    /// top.
    /// </summary>
    private static void Place(string name, float x) => GameObject.Find(name).transform.position = new Vector3(x, 0.5f, 0f);

    // Runs the commands and returns what they printed.
    private string Do(params string[] lines)
    {
        // Clearing first makes the returned text hold only these commands' output.
        this.output.GetStringBuilder().Clear();
        Array.ForEach(lines, Program.Run);
        return this.output.ToString();
    }

    // Checks the last status line.
    private static void Has(string text, params string[] parts) => Array.ForEach(parts, part => Assert.Contains(part, text.Trim().Split('\n').Last()));

    /// <summary>
    /// Counts only whole lines that match, so "sound jump" does not also count a longer line.
    /// </summary>
    private static int Count(string text, string line) => text.Split('\n').Count(l => l.Trim() == line);

    [Fact]
    public void MainMenuButtonsLoadScenesSetTimeAndExit()
    {
        Has(this.Do("click Menu CreditsMenu"), "scene=Credits");
        Has(this.Do("click Credits LoadMainMenu"), "scene=MainMenu time=0.00");
        Has(this.Do("click Menu PlayGame"), "scene=Level time=1.00");
        // A bare key name runs one frame with that key held, so "escape" is one press.
        Has(this.Do("escape", "click PauseMenu LoadMainMenu"), "scene=MainMenu time=0.00");
        // Main calls Start again, which sets timeScale back to 1 after LoadMainMenu set it to 0;
        // the Exit click raises quitting, so the second input line is never run and one status
        // line is printed.
        Console.SetIn(new StringReader("click Menu ExitGame\nclick Menu PlayGame\n"));
        this.output.GetStringBuilder().Clear();
        Program.Main();
        Assert.Equal("scene=MainMenu time=1.00", this.output.ToString().Trim());
    }

    [Fact]
    public void OptionsButtonOpensTheOptionsSceneOverTheCurrentOneAndClosesIt()
    {
        // The active scene stays MainMenu, and "music=" appears only because the Options scene is
        // loaded; the second click is expected to unload it.
        Has(this.Do("click Menu OptionsMenu"), "scene=MainMenu", "music=");
        Assert.DoesNotContain("music=", this.Do("click Menu OptionsMenu"));
    }

    [Fact]
    public void SlidersSetTheMixer()
    {
        Has(this.Do("click Menu OptionsMenu", "slide MusicSlider 0.25", "slide SfxSlider -8"), "music=0.25 sfx=-8.00");
    }

    [Fact]
    public void MaskButtonGrowsWhileHovered()
    {
        // The empty command runs a frame with no key held; the MaskMenu panel must be open,
        // because SendMessage skips an object whose hierarchy is inactive.
        this.Do("click Menu PlayGame", "e", "", "click Mask2 OnPointerEnter");
        Assert.Equal(1.2f, GameObject.Find("Mask2").transform.localScale.x);
        this.Do("click Mask2 OnPointerExit");
        Assert.Equal(1f, GameObject.Find("Mask2").transform.localScale.x);
    }

    [Fact]
    public void EscapePausesAndResumes()
    {
        this.Do("click Menu PlayGame");
        Has(this.Do("escape"), "time=0.00", "pause=on");
        Has(this.Do("escape"), "time=1.00", "pause=off");
    }

    [Fact]
    public void ClosingThePausePanelUnloadsOptions()
    {
        Has(this.Do("click Menu PlayGame", "escape", "click PauseMenu OptionsMenu"), "music=");
        Assert.DoesNotContain("music=", this.Do("escape"));
    }

    [Fact]
    public void EachMenuKeyIsIgnoredWhileTheOtherPanelIsOpen()
    {
        // E opens the mask panel, and the following Escape is expected to leave time at 0 and the
        // pause panel hidden.
        Has(this.Do("click Menu PlayGame", "e", "escape"), "time=0.00", "pause=off masks=on");
        Has(this.Do("e", "escape", "e"), "time=0.00", "pause=on masks=off");
    }

    [Fact]
    public void MenuKeysAreIgnoredInBuildIndexZero()
    {
        // The additive load is applied at the end of the "" frame; it leaves MainMenu active,
        // since only single loads change the active scene, yet builds the Level objects that the
        // status reads.
        SceneManager.LoadScene("Level", LoadSceneMode.Additive);
        Has(this.Do("", "escape", "e"), "scene=MainMenu time=1.00", "pause=off masks=off");
    }

    [Fact]
    public void MaskMenuOpensClosesAndSetsTheMask()
    {
        this.Do("click Menu PlayGame");
        Has(this.Do("e"), "time=0.00", "masks=on");
        Has(this.Do("e"), "time=1.00", "masks=off");
        string chosen = this.Do("e", "click Player SetMask 2");
        Assert.Contains("Mask 2", chosen);
        Has(chosen, "time=1.00", "mask=2", "masks=off");
    }

    [Fact]
    public void MaskShowsItsObjectOnly()
    {
        this.Do("click Menu PlayGame");
        Movement movement = Player<Movement>();
        // Each pair gives a mask number and which of bunny, kiwi and squirrel should be shown; 0
        // is expected to leave mask 1's object shown, and 4 to hide all three.
        foreach (var (mask, shown) in new[] { (1, "100"), (0, "100"), (2, "010"), (3, "001"), (4, "000") })
        {
            this.Do("click Player SetMask " + mask);
            Assert.Equal(shown, string.Concat(new[] { movement.bunnymask, movement.kiwimask, movement.sqirelmask }.Select(g => g.activeInHierarchy ? 1 : 0)));
        }
    }

    [Fact]
    public void RunningAcceleratesTurnsAndPlaysStepsEveryHalfSecond()
    {
        // Holding D for 2 frames is expected to give 1.8, or 0.9 per 0.02 s frame; 40 frames, 0.8
        // s, reach 7 and hold two step sounds.
        string steps = this.Do("click Menu PlayGame", "2 d");
        Assert.Equal(1.8f, Velocity.x, 3);
        steps += this.Do("38 d");
        Assert.Equal(7f, Velocity.x);
        Assert.Equal(2, Count(steps, "sound step"));
        this.Do("10 a");
        Assert.Equal(-7f, Velocity.x);
        Assert.Equal(-1f, GameObject.Find("Player").transform.localScale.x);
        Assert.Equal(7f, Player<Animator>().parameters["speed"]);
    }

    [Fact]
    public void Mask2DoublesSpeedOnlyOnTheGroundAndCannotJump()
    {
        // Mask 2 is expected to ignore Space and to double the ground speed from 7 to 14, with the
        // player still resting at y 0.5.
        Assert.DoesNotContain("sound jump", this.Do("click Menu PlayGame", "click Player SetMask 2", "space", "12 d"));
        Assert.Equal(14f, Velocity.x);
        Assert.Equal(0.5f, GameObject.Find("Player").transform.position.y, 3);
        // Forcing isJumping makes the player count as airborne; two frames are then expected to
        // bring the speed from 14 to 12.4.
        Player<Movement>().isJumping = true;
        this.Do("2 d");
        Assert.Equal(12.4f, Velocity.x, 3);
    }

    [Fact]
    public void SpaceJumpsFromTheGroundUntilContact()
    {
        Assert.Contains("sound jump", this.Do("click Menu PlayGame", "space", ""));
        // One frame of gravity takes 9.81 * 0.02 = 0.1962 off the vertical velocity; 5.8 is the
        // value expected after the jump frame, and the 70 frames that follow, 1.4 s, give time to
        // land.
        Assert.Equal(5.8f, Velocity.y, 2);
        Assert.Equal(true, Player<Animator>().parameters["is Jumping"]);
        this.Do("70");
        Assert.False(Player<Movement>().isJumping);
        Assert.Equal(false, Player<Animator>().parameters["is Jumping"]);
    }

    [Fact]
    public void Mask1AddsOneAirJumpUntilContact()
    {
        // Ten frames after leaving the ground, a second press with mask 1 is expected to give 5.8
        // again; a third press is expected to add nothing, and after a landing the air jump is
        // expected to work again.
        this.Do("click Menu PlayGame", "click Player SetMask 1", "space", "", "10", "space", "");
        Assert.Equal(5.8f, Velocity.y, 2);
        this.Do("10", "space", "");
        Assert.True(Velocity.y < 5f);
        this.Do("100", "space", "", "10", "space", "");
        Assert.Equal(5.8f, Velocity.y, 2);
        // The jump is made with mask 0 and mask 1 is chosen in mid air; the next press is expected
        // to play exactly one jump and to leave double_jump_amount at 1.
        this.Do("100", "click Player SetMask 0", "space", "10", "click Player SetMask 1");
        Assert.Equal(1, Count(this.Do("space", "10"), "sound jump"));
        Assert.Equal(1, Player<Movement>().double_jump_amount);
    }

    [Fact]
    public void JumpPressOlderThanTheBufferDoesNothing()
    {
        // The second press comes 40 frames, 0.8 s, after the first, while the player is still in
        // the air; only one jump sound is expected, and the player is expected to end at rest.
        Assert.Equal(1, Count(this.Do("click Menu PlayGame", "space", "40", "space", "60"), "sound jump"));
        Assert.Equal(0.5f, GameObject.Find("Player").transform.position.y, 3);
    }

    [Fact]
    public void DashGoesSidewaysWithoutGravityThenLocks()
    {
        // With mask 3, Shift is expected to dash at 20 with gravity off; a press 16 frames later
        // is expected to do nothing, and one 20 frames after that to dash again.
        this.Do("click Menu PlayGame", "click Player SetMask 3", "leftShift");
        Assert.Equal(true, Player<Animator>().parameters["is dashing"]);
        this.Do("6");
        Assert.Equal((20f, 0f, 0f), (Velocity.x, Velocity.y, Player<Rigidbody2D>().gravityScale));
        this.Do("10", "leftShift");
        Assert.Equal(1f, Player<Rigidbody2D>().gravityScale);
        Assert.NotEqual(20f, Velocity.x);
        this.Do("20", "leftShift");
        Assert.Equal(20f, Velocity.x);
    }

    [Fact]
    public void FallingOrTouchingTheEnemyReloadsTheLevel()
    {
        this.Do("click Menu PlayGame");
        GameObject player = GameObject.Find("Player");
        // At y -10 the player has fallen, so one frame is expected to print DEAD and reload the
        // level; the old reference then compares equal to null because its object was destroyed.
        player.transform.position = new Vector3(0f, -10f, 0f);
        string dead = this.Do("");
        Assert.Contains("DEAD", dead);
        Has(dead, "scene=Level", "player=0.00,0.50");
        Assert.True(player == null);
        player = GameObject.Find("Player");
        // At x 11.4, against the enemy at 12, the two 1-wide boxes overlap by 1 - 0.6 = 0.4, so
        // the next physics step reports a collision.
        Place("Player", 11.4f);
        this.Do("");
        Assert.True(player == null);
    }

    [Fact]
    public void EnemyChasesThePlayerItSeesAndKeepsItsDirection()
    {
        this.Do("click Menu PlayGame");
        GameObject enemy = GameObject.Find("Enemy");
        // The vision box is 8 wide and centred on the enemy at 12, covering 8 to 16, so a player
        // at 9 is seen; at -5 it is outside, and the enemy is expected to keep moving at -2.
        Place("Player", 9f);
        this.Do("2");
        Assert.Equal(-2f, enemy.GetComponent<Rigidbody2D>().linearVelocity.x);
        Assert.Equal(-1f, enemy.transform.localScale.x);
        Assert.Equal(2f, enemy.GetComponent<Animator>().parameters["speed"]);
        Place("Player", -5f);
        this.Do("5");
        Assert.Equal(-2f, enemy.GetComponent<Rigidbody2D>().linearVelocity.x);
    }

    [Fact]
    public void CameraFollowsThePlayersX()
    {
        // The camera is expected to match the player's x while keeping y 3 and taking z -1.
        this.Do("click Menu PlayGame", "20 d");
        Vector3 camera = GameObject.Find("Camera").transform.position;
        Assert.Equal((GameObject.Find("Player").transform.position.x, 3f, -1f), (camera.x, camera.y, camera.z));
    }

    [Fact]
    public void BackgroundFollowsTheCameraAndMovesItsAnchorByTheTextureWidth()
    {
        this.Do("click Menu PlayGame");
        // The placeholder texture is 1024 px at the stub's 100 pixels per unit, 10.24 units wide;
        // the expected x is written as 20.48 plus 21.
        Place("Player", 42f);
        this.Do("3");
        Assert.Equal(20.48f + 21f, GameObject.Find("Background").transform.position.x, 2);
    }

    [Fact]
    public void TiledBackgroundMovesItsAnchorByItsScaledDrawnWidthTheOtherWay()
    {
        this.Do("click Menu PlayGame");
        GameObject background = GameObject.Find("Background");
        // The drawn width is 4, and it becomes 8 units at an x scale of 2.
        background.GetComponent<SpriteRenderer>().drawMode = SpriteDrawMode.Tiled;
        background.GetComponent<SpriteRenderer>().size = new Vector2(4f, 1f);
        background.transform.localScale = new Vector3(2f, 1f, 1f);
        Place("Player", -42f);
        this.Do("5");
        Assert.Equal(-24f - 21f, background.transform.position.x, 2);
    }

    [Fact]
    public void FirstAudioManagerSurvivesLoadsAndPlaysThroughItsSource()
    {
        // The manager made for the first MainMenu is expected to survive the load into Level and
        // to stay the Instance.
        AudioManager first = AudioManager.Instance;
        Assert.Contains("sound jump", this.Do("click Menu PlayGame", "space", ""));
        Assert.True(first && first == AudioManager.Instance);
    }

    [Fact]
    public void LaterAudioManagerDestroysItselfAndSkipsMissingClips()
    {
        // Awake runs inside AddComponent, so a manager that destroys itself there already compares
        // equal to null; its play calls are expected to print nothing.
        AudioManager copy = new GameObject("Copy").AddComponent<AudioManager>();
        Assert.True(copy == null);
        Assert.NotSame(copy, AudioManager.Instance);
        copy.PlayJump();
        copy.PlayStep();
        Assert.Equal("", this.output.ToString());
    }
}
