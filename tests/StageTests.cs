/*
 * Checks the stage scripts: the manual window, the stage end, the two cameras, button and key
 * input, the swim zone, lives and the colour tile. Each test builds only the objects it needs with
 * the Scene helpers, usually the full MakeStage set. It then drives the scripts through
 * SendMessage for contacts and events, Host.Press and SetAxis for input, and Host.Step for time,
 * and asserts on their fields, flags and transforms. Saved progress goes through both
 * GameInfo.savedata and PlayerPrefs, which the Scene constructor resets for each test.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StageTests : Scene
{
    // The manual window of a stage, with its size set in the scene.
    Stage_Tutorial_Info MakeInfo(int theme, int stage)
    {
        // The manual is expected to choose its page from this object's theme and stage numbers.
        LoadStageName name = new GameObject("LoadStageName").AddComponent<LoadStageName>();
        name.ThemeNumber = theme;
        name.StageNumber = stage;
        GameObject window = new GameObject("Info");
        window.AddComponent<Image>();
        Stage_Tutorial_Info info = window.AddComponent<Stage_Tutorial_Info>();
        // The private field is reached by reflection so that the window grows the RectTransform
        // the test reads; if no field "t" existed, GetField would give null and SetValue would
        // throw.
        typeof(Stage_Tutorial_Info).GetField("t", BindingFlags.NonPublic | BindingFlags.Instance)
            .SetValue(info, window.AddComponent<RectTransform>());
        Host.Step();
        return info;
    }

    [Fact]
    public void ManualPageStopsTimeGrowsInAndExitTurnsToTheNextPageThenCloses()
    {
        GameInfo.savedata.Language = "English";
        // With progress 4 on stage 2-19 the test expects page manual_4, time stopped, and progress
        // 5 saved to PlayerPrefs.
        GameInfo.savedata.StageInfoProgress = 4;
        Stage_Tutorial_Info info = MakeInfo(2, 19);
        Image page = info.GetComponent<Image>();
        Assert.Equal("manual_4", page.sprite.name);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(5, PlayerPrefs.GetInt("StageInfoProgress"));

        // Time.timeScale is 0 here, so deltaTime is 0 by the Time comment; the window can only
        // reach 0.95 in these 0.25 s by growing on unscaled time.
        Host.Step(0.01f, 25);
        Assert.True(info.GetComponent<RectTransform>().localScale.x >= 0.95f);

        // The first Exit turns to manual_5 and keeps the window open; the second closes it and
        // restores a time scale of 1.
        info.Exit();
        Assert.Equal("manual_5", page.sprite.name);
        Assert.True(info.gameObject.activeSelf);
        info.Exit();
        Assert.False(info.gameObject.activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void ManualShowsTheOtherLanguagePageOnceAndHidesWithoutOne()
    {
        GameInfo.savedata.Language = "Korean";
        Stage_Tutorial_Info info = MakeInfo(1, 1);
        // In Korean, stage 1-1 is expected to show manual_12.
        Assert.Equal("manual_12", info.GetComponent<Image>().sprite.name);

        Host.NewScene();
        GameInfo.savedata.StageInfoProgress = 1;
        info = MakeInfo(1, 1);
        // Once that page has been shown (progress 1), the window hides, time keeps running, and
        // progress stays 1.
        Assert.False(info.gameObject.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1, GameInfo.savedata.StageInfoProgress);

        // Replaying the first stage keeps later progress.
        Host.NewScene();
        // Progress 3 in both stores must not be lowered by the first stage's manual.
        GameInfo.savedata.StageInfoProgress = 3;
        PlayerPrefs.SetInt("StageInfoProgress", 3);
        MakeInfo(1, 1);
        Assert.Equal(3, GameInfo.savedata.StageInfoProgress);
        Assert.Equal(3, PlayerPrefs.GetInt("StageInfoProgress"));
    }

    [Fact]
    public void EndPointEndsTheStageAtThePlayer()
    {
        PlayerState player = MakeStage();
        Host.Step();
        player.transform.position = new Vector3(40, 3, 0);
        // A contact that is not the player leaves the stage running.
        GameObject.Find("EndPoint").SendMessage("OnTriggerEnter2D", Contact("Ground"));
        Assert.False(ScoreManager.Call().isGameOver());

        GameObject.Find("EndPoint").SendMessage("OnTriggerEnter2D", player.GetComponent<BoxCollider2D>());
        Animator filter = GameObject.Find("EndFilter").GetComponent<Animator>();
        Assert.True(ScoreManager.Call().isGameOver());
        Assert.True(filter.GetBool("EndBlackOn"));
        // The end filter is expected at the player's x of 40.
        Assert.Equal(40f, filter.transform.position.x);
        foreach (string model in new[] { "Model(Origin)", "Model(Magenta)", "Model(Cyan)", "Model(Yellow)" })
        {
            // Each model, set to the "Player" sorting layer in MakeStage, is expected moved to
            // "Default".
            Assert.Equal("Default", player.transform.Find(model).GetComponent<SpriteRenderer>().sortingLayerName);
        }

        // Five steps of 0.1 s leave the player at (40, 3): it is held in place after the end.
        Host.Step(0.1f, 5);
        Assert.Equal((40f, 3f), (player.transform.position.x, player.transform.position.y));
    }

    [Fact]
    public void CameraFollowsItsFlagsAndTheEndTargetAfterGameOver()
    {
        MakeStage();
        Camera cam = new GameObject("Camera").AddComponent<Camera>();
        CameraMove move = cam.gameObject.AddComponent<CameraMove>();
        move.BasicTarget = new GameObject("Basic").transform;
        move.BasicTarget.position = new Vector3(10, 0, 0);
        move.EndTarget = new GameObject("End").transform;
        move.EndTarget.position = new Vector3(0, -10, 0);
        move.BasicPosition = true;
        cam.fieldOfView = 70;
        // From 0 toward the basic target at x 10 the camera is expected at 5 after one 0.05 s
        // step, and the field of view to fall from 70 to 68.5.
        Host.Step(0.05f);
        Assert.Equal(5f, cam.transform.position.x, 3);
        Assert.Equal(68.5f, cam.fieldOfView, 3);

        move.bCameraControl = true;
        Host.Step(0.05f);
        // With bCameraControl on, the field of view is expected to move up to 69 instead.
        Assert.Equal(69f, cam.fieldOfView, 3);

        ScoreManager.Call().GameOver();
        // After game over the camera heads for the end target at y -10 and is expected at -5 after
        // 0.5 s.
        Host.Step(0.5f);
        Assert.Equal(-5f, cam.transform.position.y, 3);

        OriginalView view = new GameObject("View").AddComponent<OriginalView>();
        view.CameraMan = cam;
        view.gameObject.SendMessage("OnTriggerEnter2D", Contact("Player"));
        // A player contact with the view trigger is expected to set the field of view to 60.
        Assert.Equal(60f, cam.fieldOfView);
    }

    [Fact]
    public void EditCameraMovesWithKeysAndZoomsWithTheWheel()
    {
        Camera cam = new GameObject("EditCamera").AddComponent<Camera>();
        cam.gameObject.AddComponent<EditCameraManager>();
        Host.Press(KeyCode.W);
        Host.Press(KeyCode.D);
        Host.SetAxis("Mouse ScrollWheel", 0.1f);
        Host.Step();
        Host.Step();
        // W and D held for two frames give 4 on each axis, 2 units a frame.
        Assert.Equal((4f, 4f), (cam.transform.localPosition.x, cam.transform.localPosition.y));
        // The wheel's 0.1 is expected to leave the orthographic size at 3.5.
        Assert.Equal(3.5f, cam.orthographicSize, 3);
    }

    [Fact]
    public void ButtonsOnTheMobileBuildSetColorGuardAndJump()
    {
        // The mobile build takes the on-screen buttons; the next test shows the desktop build
        // ignoring them in favour of keys.
        Application.platform = RuntimePlatform.Android;
        PlayerState player = MakeStage();
        ColorButtonUI red = new GameObject("Red").AddComponent<ColorButtonUI>();
        red.Red_Button = true;
        Host.Step();
        // A collision with a Ground-tagged object stands on a floor, so the jump below can lift
        // the player.
        player.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = new GameObject("Floor") { tag = "Ground" } });

        red.ColorChange();
        // The red button is expected to set only the red switch.
        Assert.Equal((true, false, false), (player.bRedSwitch, player.bBlueSwitch, player.bYellowSwitch));
        red.ProtectionButtonDownInput();
        red.JumpTouchOn();
        Host.Step();
        Assert.True(player.bProtect);
        // An upward velocity after one frame shows the jump touch took effect.
        Assert.True(player.GetComponent<Rigidbody2D>().velocity.y > 0);
        red.ToWhite();
        red.ProtectionButtonUpInput();
        Host.Step();
        // ToWhite and releasing the guard are expected to clear both red and protection.
        Assert.False(player.bRedSwitch || player.bProtect);
    }

    [Fact]
    public void KeysOnTheDesktopBuildStandInForTheButtons()
    {
        PlayerState player = MakeStage();
        ColorButtonUI guard = new GameObject("Guard").AddComponent<ColorButtonUI>();
        Host.Step();
        guard.ProtectionButtonDownInput();
        // On the default desktop platform the guard button does nothing.
        Assert.False(player.bProtectButton);

        // S, Q and Space are expected to set blue, protection and the jump touch in one frame.
        Host.Press(KeyCode.S);
        Host.Press(KeyCode.Q);
        Host.Press(KeyCode.Space);
        Host.Step();
        Assert.True(player.bBlueSwitch && player.bProtect);
        Assert.True(player.GetComponent<PlayerMove>().bJumpTouch);
    }

    [Fact]
    public void SwimZoneHurtsTheWrongColorAndRewardsTheRightOne()
    {
        Application.platform = RuntimePlatform.Android;
        PlayerState player = MakeStage();
        EnterSwimZone enter = new GameObject("Enter").AddComponent<EnterSwimZone>();
        enter.CameraMan = new GameObject("Camera").AddComponent<CameraMove>();
        enter.CameraMan.UpPosition = true;
        enter.SwimFilter = Hidden("SwimFilter");
        GameObject water = new GameObject("Water");
        Animator waterAnim = water.AddComponent<Animator>();
        water.AddComponent<SwimZone>();
        Host.Step();

        enter.gameObject.SendMessage("OnTriggerEnter2D", player.GetComponent<BoxCollider2D>());
        PlayerMove move = player.GetComponent<PlayerMove>();
        // Entering the zone is expected to switch the player from running to swimming, show the
        // breath gauge and the filter, and move the camera from its up to its basic position.
        Assert.True(move.bSwimMode && !move.bRunMode);
        Assert.True(player.BreathGage.activeSelf && enter.SwimFilter.activeSelf);
        Assert.True(enter.CameraMan.BasicPosition && !enter.CameraMan.UpPosition);

        // After 20 steps of 0.1 s, 2 s in all, one of the six water colour flags is expected set;
        // GetBool is passed as the predicate.
        Host.Step(0.1f, 20);
        Assert.Contains(new[] { "Maz1", "Maz2", "Cyan1", "Cyan2", "Yellow1", "Yellow2" }, waterAnim.GetBool);

        // Red water: a red player gets the effect and protection; a white one is hurt once.
        player.RedOn();
        water.SendMessage("RedWaterOn");
        Host.Step();
        Assert.True(player.CorrectEffect[1].isPlaying);
        Assert.Equal((1f, 2), (player.fProtection, player.iLife));
        // A white player holding the guard is expected to get effect 0 and still lose one life
        // within 0.3 s, which hides the second life image.
        player.WhiteOn();
        player.bProtectButton = true;
        Host.Step();
        water.SendMessage("RedWaterOn");
        Assert.True(player.CorrectEffect[0].isPlaying);
        Host.Step(0.1f, 3);
        Assert.Equal(1, player.iLife);
        Assert.Equal(new[] { true, false }, GameManager.Call().LifeImage.Select(i => i.activeSelf));

        // At game over the water hurts no more.
        Host.Step(2f);
        ScoreManager.Call().GameOver();
        water.SendMessage("RedWaterOn");
        Host.Step();
        Assert.Equal(1, player.iLife);
    }

    [Fact]
    public void LastLifeLostEndsTheStage()
    {
        PlayerState player = MakeStage();
        player.iLife = 1;
        Host.Step();
        // With one life left, one hit is expected to end the stage.
        player.TakeDamage();
        Assert.True(ScoreManager.Call().isGameOver());
    }

    [Fact]
    public void ColorTileGoesFaintWhenThePlayerLeaves()
    {
        SpriteRenderer tile = new GameObject("Tile").AddComponent<SpriteRenderer>();
        tile.gameObject.AddComponent<ColorGimic>();
        Host.Step();
        // A Ground contact leaving keeps the tile opaque; only the player leaving makes it faint.
        tile.gameObject.SendMessage("OnTriggerExit2D", Contact("Ground"));
        Assert.Equal(1f, tile.color.a);
        tile.gameObject.SendMessage("OnTriggerExit2D", Contact("Player"));
        // 100/255, about 0.39, is the faint alpha.
        Assert.Equal(100f / 255f, tile.color.a);
    }

    [Fact]
    public void HeartUpAddsALifeUpToTwo()
    {
        PlayerState player = MakeStage();
        GameObject cheat = new GameObject("Cheat");
        cheat.AddComponent<CheatKey>();
        player.iLife = 1;
        Host.Step();
        // From 1 life, two HeartUps are expected to stop at 2 and show both life images.
        cheat.SendMessage("HeartUp");
        cheat.SendMessage("HeartUp");
        Assert.Equal(2, player.iLife);
        Assert.All(GameManager.Call().LifeImage, i => Assert.True(i.activeSelf));
    }
}
