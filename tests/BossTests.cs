using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BossTests : Scene
{
    PlayerState player;
    Boss2_Skill boss;
    Animator tail;
    /// <summary>
    /// Named camera, but it is the Animator on the boss body itself; the boss's attack, debuff and
    /// death flags are read from it.
    /// </summary>
    Animator camera;

    // The boss stage: filled in while the boss is inactive, as the scene loads it before Awake.
    public BossTests()
    {
        player = MakeStage();
        // The test at 309 expects the boss to stand at the player's x plus this offset of 5 plus
        // 25 more.
        new GameObject("Camera").AddComponent<Boss2_Camera>().fOffsetX = 5;
        GameObject body = new GameObject("Boss");
        body.SetActive(false);
        body.AddComponent<SpriteRenderer>();
        camera = body.AddComponent<Animator>();
        boss = body.AddComponent<Boss2_Skill>();
        boss.BossHpSlider = new GameObject("HP").AddComponent<Slider>();
        tail = boss.Tail_anim = new GameObject("Tail").AddComponent<Animator>();
        boss.Ball_anim = new GameObject("Ball").AddComponent<Animator>();
        boss.t_Beam = new GameObject("Beam").transform;
        // An x of -8 is also where the beam is expected to be back at after its sweep (332).
        boss.t_Beam.localPosition = new Vector3(-8, -10, 0);
        // The three effects line up with Colors by index, so Array.IndexOf on a colour name picks
        // the matching effect here and in FireEff.
        boss.beamEff = Many(3, i => new GameObject("BeamEff" + i).AddComponent<ParticleSystem>());
        // The five hit boxes are expected to share one tag; BeamTag reads it back and the first
        // box's collider size shows the beam's resizing.
        boss.Beam_Box = Many(5, i => new GameObject("BeamBox" + i).AddComponent<BoxCollider2D>().gameObject);
        boss.Tail_Box = Many(3, i => new GameObject("TailBox" + i));
        boss.debuffEff = Many(3, i => Hidden("Debuff" + i));
        boss.FireEff = Many(3, i => Hidden("Fire" + i));
        boss.RainbowBeam = new GameObject("Rainbow").AddComponent<ParticleSystem>();
        boss.OriginCanvas = new GameObject("Canvas");
        // All fields are set before activation, so the boss starts up with every reference in
        // place; the Step runs a first frame before any test begins.
        body.SetActive(true);
        Host.Step();
    }

    /// <summary>
    /// The order Blue, Red, Yellow is what the tests use as the index into the effect arrays and
    /// into the Debuff_Color list at 337.
    /// </summary>
    static string[] Colors = { "Blue", "Red", "Yellow" };

    string BeamTag
    {
        // Single throws unless all boxes carry the same tag, so this getter also checks that the
        // beam retags every box together.
        get { return boss.Beam_Box.Select(b => b.tag).Distinct().Single(); }
    }

    [Fact]
    public void TriggerZoneStartsItsAttacksAndEachTagsItsHitBoxes()
    {
        Assert.Equal(player.transform.position.x + 5 + 25, boss.transform.position.x, 3);

        GameObject zone = new GameObject("Zone");
        Boss2_Skill_Trigger trigger = zone.AddComponent<Boss2_Skill_Trigger>();
        // Turns on all five attack flags of the zone with one chained assignment.
        trigger.TailStab = trigger.TailBeam = trigger.Debuff = trigger.Attack = trigger.BallAttack = true;
        Host.Step();
        // A contact tagged Ground must not start any attack; only the player's collider (317)
        // does.
        zone.SendMessage("OnTriggerEnter2D", Contact("Ground"));
        Assert.False(camera.GetBool("tAttack"));
        zone.SendMessage("OnTriggerEnter2D", player.GetComponent<BoxCollider2D>());
        Assert.True(camera.GetBool("tDebuff") && camera.GetBool("tAttack") && camera.GetBool("tBallAttack"));
        // The stab direction is whatever tag the tail's first box was given, so the test reads it
        // back rather than fixing it.
        string stab = boss.Tail_Box[0].tag;
        Assert.True(tail.GetBool("tStab_" + stab) && boss.bIsBreakGround);

        // The tail beam keeps the colour its animation showed, and fires 0.5 s later.
        string beam = Colors.Single(c => tail.GetBool("tBeam_" + c));
        // 0.6 s passes the 0.5 s delay, so by now the boxes carry the beam colour and that
        // colour's effect plays.
        Host.Step(0.6f);
        Assert.Equal(beam, BeamTag);
        Assert.True(boss.beamEff[System.Array.IndexOf(Colors, beam)].isPlaying);

        // The beam sweeps left, resizes past -30 and -50, then resets.
        Host.Step(1.5f);
        // After 1.5 s of sweeping the beam is 20 tall; after another 1.5 s it is back at x -8 with
        // a height of 5.
        Assert.Equal(20f, boss.Beam_Box[0].GetComponent<BoxCollider2D>().size.y);
        Host.Step(1.5f);
        Assert.Equal((-8f, 5f), (boss.t_Beam.localPosition.x, boss.Beam_Box[0].GetComponent<BoxCollider2D>().size.y));

        // Animation events: debuff colour for 3 s with its effect hidden after 2.5 s.
        boss.gameObject.SendMessage("Debuff");
        // FindIndex gives -1 if no debuff effect is shown, and the array index on the next line
        // would then throw.
        int shown = boss.debuffEff.ToList().FindIndex(e => e.activeSelf);
        Assert.Equal(new[] { Boss2_Skill.Debuff_Color.Blue, Boss2_Skill.Debuff_Color.Red, Boss2_Skill.Debuff_Color.Yellow }[shown], boss.debuffCol);
        // Two steps of 1.3 s make 2.6 s: past the 2.5 s hide of the effect but short of the 3 s
        // colour; the next 1.0 s ends the colour.
        Host.Step(1.3f, 2);
        Assert.False(boss.debuffEff[shown].activeSelf);
        Assert.NotEqual(Boss2_Skill.Debuff_Color.None, boss.debuffCol);
        Host.Step(0.5f, 2);
        Assert.Equal(Boss2_Skill.Debuff_Color.None, boss.debuffCol);

        // The breath is expected to show the fire effect of the beam's current colour and to stop
        // ground breaking until the rainbow beam fires.
        boss.gameObject.SendMessage("Breath");
        Assert.True(boss.FireEff[System.Array.IndexOf(Colors, BeamTag)].activeSelf);
        Assert.False(boss.bIsBreakGround);
        boss.gameObject.SendMessage("RainbowBeamAnimation");
        Assert.Equal("Rainbow", BeamTag);
        Host.Step(0.6f);
        Assert.True(boss.RainbowBeam.isPlaying && boss.bIsBreakGround);
        // A further second is expected to hide every fire effect again.
        Host.Step(1f);
        Assert.DoesNotContain(boss.FireEff, f => f.activeSelf);
        boss.gameObject.SendMessage("BallAttack");
        // Exactly one of the three ball-colour triggers is expected to be set.
        Assert.Single(Colors, c => boss.Ball_anim.GetBool("t" + c + "_Ball"));
    }

    [Fact]
    public void GroundTouchedByABreakingAttackFallsFadesAndGoes()
    {
        // The ground gets a SpriteRenderer so that its fade can be read from its colour's alpha.
        SpriteRenderer ground = Contact("Ground").gameObject.AddComponent<SpriteRenderer>();
        boss.gameObject.SendMessage("OnTriggerEnter2D", ground.GetComponent<BoxCollider2D>());
        // Without a breaking attack the ground is untouched: no Rigidbody2D is added.
        Assert.Null(ground.GetComponent<Rigidbody2D>());

        // The stab turns on ground breaking, as the first test shows through bIsBreakGround.
        boss.TailStab();
        boss.gameObject.SendMessage("OnTriggerEnter2D", ground.GetComponent<BoxCollider2D>());
        Assert.Equal(0.3f, ground.GetComponent<Rigidbody2D>().gravityScale);
        Assert.Equal(0.6f, ground.GetComponent<BoxCollider2D>().size.x);
        // After 1.0 s in two steps the alpha is expected between 0.45 and 0.5, about half faded.
        Host.Step(0.5f, 2);
        Assert.InRange(ground.color.a, 0.45f, 0.5f);
        Host.Step(1.1f);
        // Compared with == so that the engine Object's equality decides, since a destroyed object
        // is still a C# reference.
        Assert.True(ground == null);
    }

    [Fact]
    public void DamageFlickersAndDeathEndsTheStageOnce()
    {
        // With 2 HP two hits kill; after the first the slider is expected to show the remaining 1.
        boss.Boss_HP = 2;
        boss.GetDamage();
        Host.Step(0.05f);
        Assert.Equal(1f, boss.BossHpSlider.value);
        Assert.Equal(Color.red, boss.GetComponent<SpriteRenderer>().color);
        // The red flash is expected to be over between 0.05 and 0.15 s after the hit.
        Host.Step(0.1f);
        Assert.Equal(Color.white, boss.GetComponent<SpriteRenderer>().color);

        boss.GetDamage();
        Host.Step();
        Assert.True(boss.IsDeath && camera.GetBool("tDeath"));
        Assert.False(boss.OriginCanvas.activeSelf || tail.gameObject.activeSelf);
        Assert.True(ScoreManager.Call().isGameOver());
        GameObject filter = GameObject.Find("EndFilter");
        Assert.True(filter.GetComponent<Animator>().GetBool("EndBlackOn"));

        // Once dead, the end point is not reached again.
        filter.transform.position = new Vector3(-100, 0, 0);
        Host.Step();
        Assert.Equal(-100f, filter.transform.position.x);
    }
}
