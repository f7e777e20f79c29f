/*
 * Tests the tutorial's player, combo, particle, manager and TV components in one simulated scene.
 * The constructor builds a shared set of objects. Each test drives keys with Host.Press/Release
 * and time with Host.Step, fakes contacts through Hit, and then checks the combo count, the clip
 * played, the retry state and velocities. Tests step at least one frame after a key change before
 * hitting.
 */
using UnityEngine;
using Xunit;

public class TutorialTests : Scene
{
    TutorialPlayer player;
    TutorialComboManager combo;
    TutorialManager manager;
    /// <summary>
    /// Tests tell which sound played by index: 0 for a wrong block, 1 for the Space jump, 2 for a
    /// black obstacle.
    /// </summary>
    AudioClip[] se = Many(3, i => new AudioClip { name = "SE" + i });

    public TutorialTests()
    {
        GameObject comboObject = new GameObject("Combo");
        comboObject.AddComponent<AudioSource>();
        combo = comboObject.AddComponent<TutorialComboManager>();
        combo.SE = se;
        new GameObject("Particles").AddComponent<TutorialParticleManager>().PixelParticlePrefap =
            Many(3, i => new GameObject("Pixel" + i));
        manager = new GameObject("TutorialManager").AddComponent<TutorialManager>();
        manager.RetryNotice = Hidden("Retry");

        GameObject body = new GameObject("Player");
        body.AddComponent<Rigidbody>();
        body.AddComponent<Animator>();
        body.AddComponent<SpriteRenderer>();
        player = body.AddComponent<TutorialPlayer>();
        player.ProtectEffect = new GameObject("Protect");
        // Runs one frame on the freshly built objects before any test acts.
        Host.Step();
    }

    void Hit(string tag)
    {
        // Simulates a trigger contact without physics: the new collider's tag names the block type
        // the player reacts to.
        player.gameObject.SendMessage("OnTriggerEnter", new GameObject(tag) { tag = tag }.AddComponent<Collider>());
    }

    [Fact]
    public void BlockOfThePlayersColorAddsAComboAndPixels()
    {
        player.transform.localPosition = new Vector3(1, 0, 0);
        Host.Press(KeyCode.A);
        Host.Step();
        Hit("Red");
        Assert.Equal(1, combo.iCombo);
        // The clone of the third pixel prefab is expected at the player's x of 1, offset to y
        // -0.125, and gone after 1.1 seconds.
        GameObject pixel = GameObject.Find("Pixel2(Clone)");
        Assert.Equal((1f, -0.125f), (pixel.transform.localPosition.x, pixel.transform.localPosition.y));
        Host.Step(1.1f);
        Assert.True(pixel == null);
    }

    [Fact]
    public void WrongBlockResetsTheComboAndRetriesOnceAtATime()
    {
        Host.Press(KeyCode.S);
        Host.Step();
        Hit("Blue");
        // The second hit comes while the retry is active, and the combo still stays at 0.
        Hit("Red");
        Assert.Same(se[0], combo.GetComponent<AudioSource>().clip);
        Assert.Equal(0, combo.iCombo);
        Assert.True(manager.RetryNotice.activeSelf && manager.bIsTutorialRetry);
        Assert.Equal(0f, player.GetComponent<SpriteRenderer>().color.a);

        // Seven steps of 0.25 s (1.75 s) end the retry, and then a wrong Yellow hit shows the
        // notice again.
        Host.Step(0.25f, 7);
        Assert.False(manager.RetryNotice.activeSelf || manager.bIsTutorialRetry);
        Assert.Equal(1f, player.GetComponent<SpriteRenderer>().color.a);
        Hit("Yellow");
        Assert.True(manager.RetryNotice.activeSelf);
    }

    [Fact]
    public void RainbowPassesBlackObstaclesThatHurtOtherwise()
    {
        Host.Press(KeyCode.Q);
        Host.Step(1 / 60f, 2);
        Assert.True(player.ProtectEffect.activeSelf);
        Hit("Black");
        Assert.False(manager.bIsTutorialRetry);

        Host.Release(KeyCode.Q);
        Host.Step(1 / 60f, 2);
        Assert.False(player.ProtectEffect.activeSelf);
        Hit("Black");
        Assert.Same(se[2], combo.GetComponent<AudioSource>().clip);
        Assert.True(manager.bIsTutorialRetry);
    }

    [Fact]
    public void JumpPadsOfThePlayersColorAndSpaceLiftIt()
    {
        Host.Press(KeyCode.D);
        Host.Step();
        Hit("YellowJumpingPlat");
        Assert.Equal(1.3f, player.GetComponent<Rigidbody>().velocity.y, 3);
        // With D held, the red pad leaves the velocity at the 1.3 set by the yellow pad.
        Hit("RedJumpingPlat");
        Assert.Equal(1.3f, player.GetComponent<Rigidbody>().velocity.y, 3);

        Host.Press(KeyCode.Space);
        Host.Step(1 / 60f, 2);
        Assert.Same(se[1], combo.GetComponent<AudioSource>().clip);
        Assert.Equal(2.1f, player.GetComponent<Rigidbody>().velocity.y, 3);
    }

    [Fact]
    public void TvShowsTheClipOfTheCurrentStep()
    {
        GameObject tv = new GameObject("Tv");
        Animator anim = tv.AddComponent<Animator>();
        tv.AddComponent<TutorialTv>();
        // Step 3 should set tGuard on the TV animator and leave tChange false.
        manager.CurStep = TutorialManager.TutorialStep.TutorialStep3;
        Host.Step();
        Assert.True(anim.GetBool("tGuard"));
        Assert.False(anim.GetBool("tChange"));
    }
}
