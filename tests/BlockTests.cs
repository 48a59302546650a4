/*
 * Drives the game through Game.start and Game.run commands, then checks pooled missiles and
 * particles, shooter timing and angles, moving blocks, the bottom wall and the HP gauge by reading
 * Global's pools and object state. Pool counts go through Game.flying, which counts members with
 * activeSelf set, so a freed missile or particle is one turned inactive. The helpers build a lone
 * shooter, read back the z turn of each active missile in pool order, and fire one enemy missile
 * straight through MissileBlockScript.setMissileBlock.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BlockTests
{
    /// <summary>
    /// Particle counts add up: the plate's missile on a shooter gives 30, an enemy missile on a
    /// shooter adds none, and the plate's missile on the left wall adds 10 for 40.
    /// </summary>
    [Fact]
    public void thePlatesMissileHurtsAShooterAndAnEnemyMissileDoesNot()
    {
        Game.start();
        Game.run("tap pushResumeButton", "wait 0.1");
        int missiles = Game.flying(Global.m_MissileBlock);
        Game.run("tap shoot", "hit MyMissileBlock ShootBlock");
        Assert.Equal(30, Game.flying(Global.m_Particle));
        Assert.Equal(missiles, Game.flying(Global.m_MissileBlock));

        // Held before the hit so its activeSelf can still be read afterwards.
        GameObject enemy = Game.find("MissileBlock");
        Game.run("hit MissileBlock ShootBlock");
        Assert.Equal(30, Game.flying(Global.m_Particle));
        Assert.True(enemy.activeSelf);

        // On anything else the plate's missile gives wall sparks.
        Game.run("tap shoot", "hit MyMissileBlock LeftWall");
        Assert.Equal(40, Game.flying(Global.m_Particle));
    }

    // A shooter standing alone in the main menu, with time running and missiles that stay put.
    private static ShootBlockScript shooter(float _startTh)
    {
        Game.start();
        Time.timeScale = 1f;
        GameObject go = new GameObject("Shooter");
        go.AddComponent<Rigidbody2D>();
        ShootBlockScript script = go.AddComponent<ShootBlockScript>();
        script.u_StartTh = _startTh;
        script.u_Speed = 0f;
        return script;
    }

    private static float[] angles()
    {
        // Order follows the pool, and the tests compare whole arrays, so they expect each shot to
        // take the next free missile from the front.
        return Global.m_MissileBlock.Where(m => m.activeSelf).Select(m => m.transform.rotation.eulerAngles.z).ToArray();
    }

    private static void fire(float _x, float _speed, bool _vanishFlag)
    {
        // The missile test expects _x and the 2 to become the position, and _speed along 90
        // degrees to become an upward velocity.
        MissileBlockScript.setMissileBlock(_x, 2f, _speed, 90f, 0.5f, 2f, ShootBlockScript.MissileShape.SQUARE, Constants.BlockColor.RED,
            ShootBlockScript.MissileType.ENEMY, _vanishFlag, false);
    }

    /// <summary>
    /// Shots at 0, 0.29, 0.58 and 0.87 s make 4 in the first on second, and the count is expected
    /// to hold at 4 through the off second until the next on phase fires a fifth by 2.1 s; at
    /// velocity (1, 0) from x 0 the shooter has then moved 2.1.
    /// </summary>
    [Fact]
    public void aShooterFiresAtItsIntervalWhileOnAndMovesAtItsVelocity()
    {
        ShootBlockScript shoot = shooter(90f);
        shoot.u_ShootInterval = 0.29f;
        shoot.u_OnTime = 1f;
        shoot.u_OffTime = 1f;
        shoot.u_Velocity = new Vector2(1f, 0f);
        Game.run("wait 1");
        Assert.Equal(4, Game.flying(Global.m_MissileBlock));
        Game.run("wait 1");
        Assert.Equal(4, Game.flying(Global.m_MissileBlock));
        Game.run("wait 0.1");
        Assert.Equal(5, Game.flying(Global.m_MissileBlock));
        Assert.Equal(2.1f, shoot.transform.position.x, 2);
    }

    [Fact]
    public void shooterBurstsSwingsTurnsAndRandomness()
    {
        // A burst spreads evenly over its range, both ends hit...
        ShootBlockScript shoot = shooter(90f);
        shoot.u_ShootNumAtOnce = 3;
        shoot.u_KakudoAtOnce = 90f;
        // Three shots over 90 degrees centred on 90 step by 90 / (3 - 1) = 45, from 45 to 135.
        Game.run("wait 0.02");
        Assert.Equal(new[] { 45f, 90f, 135f }, angles());
        // ...or with the last shot left out, so that a full circle fires no angle twice.
        shoot = shooter(90f);
        shoot.u_ShootNumAtOnce = 4;
        shoot.u_KakudoAtOnce = 360f;
        shoot.u_ExcludeLastFlag = true;
        Game.run("wait 0.02");
        // With the last shot excluded the step is 360 / 4 = 90, starting at 90 - 180 = -90, which
        // is read back as 270.
        Assert.Equal(new[] { 270f, 0f, 90f, 180f }, angles());

        // A swing turns back once past its amplitude.
        shoot = shooter(0f);
        shoot.u_SwingFlag = true;
        shoot.u_ShootThDelta = 7f;
        shoot.u_ShootInterval = 0.01f;
        shoot.u_OnTime = 100f;
        // The expected list climbs by 7 per shot from 0 to 35, then comes back by 7 to 28 and 21.
        Game.run("wait 0.133");
        Assert.Equal(new[] { 0f, 7f, 14f, 21f, 28f, 35f, 28f, 21f }, angles());

        // From off to on the angle turns by its step.
        shoot = shooter(0f);
        shoot.u_ShootInterval = 0.01f;
        shoot.u_OnTime = 0.02f;
        shoot.u_OnOffDeltaTh = 45f;
        // The expected angles each lie 45 past the one before.
        Game.run("wait 0.1");
        Assert.Equal(new[] { 0f, 45f, 90f }, angles());

        // A random angle and speed stay within their ranges.
        shoot = shooter(90f);
        shoot.u_ShootInterval = 0.01f;
        shoot.u_ShootThRandomFlag = true;
        shoot.u_ShootThRandomRange = 10f;
        shoot.u_SpeedRandomFlag = true;
        shoot.u_SpeedRandomRange = 2f;
        shoot.u_Speed = 1f;
        // Angle 90 with range 10 and speed 1 with range 2; the speed bounds 1 to 3 are widened by
        // 0.001 for float error.
        Game.run("wait 0.5");
        Assert.All(angles(), th => Assert.InRange(th, 85f, 94f));
        // The velocity is cast to Vector3 because the Vector2 here has no magnitude.
        float[] speeds = Global.m_MissileBlock.Where(m => m.activeSelf).Select(m => ((Vector3)m.GetComponent<Rigidbody2D>().velocity).magnitude).ToArray();
        Assert.All(speeds, v => Assert.InRange(v, 0.999f, 3.001f));
        // A fixed value would pass the range checks, so more than one distinct angle and speed is
        // required.
        Assert.True(angles().Distinct().Count() > 1 && speeds.Distinct().Count() > 1);
    }

    [Fact]
    public void missilesFireFromThePoolAndAreFreedOffScreenOrOnAWall()
    {
        Game.start();
        Time.timeScale = 1f;
        fire(1f, 10f, true);
        GameObject missile = Global.m_MissileBlock[0];
        Assert.True(missile.activeSelf);
        Assert.Equal(new Vector3(1f, 2f, 0f), missile.transform.position);
        Assert.Equal(new Vector3(1f, 0.5f, 1f), missile.transform.localScale);
        Assert.Equal(10f, missile.GetComponent<Rigidbody2D>().velocity.y, 3);
        Assert.Equal(90f, missile.transform.rotation.eulerAngles.z);
        Assert.Same(Global.m_MissileSpriteSquare[7], missile.transform.Find("Frame").Find("Inner").GetComponent<SpriteRenderer>().sprite);
        // At speed 10 the missile climbs from y 2 to about 12 in this second, and it is expected
        // to be freed by then.
        Game.run("wait 1");
        Assert.False(missile.activeSelf);

        new GameObject("Wall").tag = "Wall";
        // With the vanish flag off the missile survives a wall hit; after resetMissiles the same
        // first slot is expected to be reused, and with the flag on the wall frees it.
        fire(0f, 0f, false);
        Game.run("hit MissileBlock Wall");
        Assert.True(missile.activeSelf);
        MissileBlockScript.resetMissiles();
        fire(0f, 0f, true);
        Game.run("hit MissileBlock Wall");
        Assert.False(missile.activeSelf);

        // A full pool fires nothing more.
        for (int i = 0; i < 501; i++)
        {
            fire(i == 500 ? 3f : 0f, 0f, true);
        }
        Assert.Equal(500, Game.flying(Global.m_MissileBlock));
        Assert.DoesNotContain(Global.m_MissileBlock, m => m.transform.position.x == 3f);
    }

    /// <summary>
    /// Each burst adds its own count, 10 for a wall hit, 30 for damage, 50 for an explosion and 20
    /// for a goal, 110 in all, and a level load is expected to free them all.
    /// </summary>
    [Fact]
    public void burstsTakeFreeParticlesDropTheRestAndALevelLoadFreesThem()
    {
        Game.start();
        Vector3 at = new Vector3(0f, 0f, 0f);
        ParticleScript.addParticlesByWallCollision(at);
        Assert.Equal(10, Game.flying(Global.m_Particle));
        ParticleScript.addParticlesByDamage(at);
        Assert.Equal(40, Game.flying(Global.m_Particle));
        ParticleScript.addParticlesByExplosion(at, Constants.BlockColor.RED);
        Assert.Equal(90, Game.flying(Global.m_Particle));
        ParticleScript.addParticlesByGoal(at, Constants.BlockColor.RED);
        Assert.Equal(110, Game.flying(Global.m_Particle));
        GameControllerScript.loadLevel(0, 2);
        Assert.Equal(0, Game.flying(Global.m_Particle));
    }

    /// <summary>
    /// BALL with false as the last argument gives the circle collider and the NoCollideParticle tag
    /// and layer; after resetParticles the same first slot takes SQUARE with true and switches to
    /// the box collider and the Particle tag.
    /// </summary>
    [Fact]
    public void aParticleTakesItsShapeColourAndCollision()
    {
        Game.start();
        ParticleScript.addParticle(0f, 0f, 1f, 0f, 1f, 1f, ShootBlockScript.MissileShape.BALL, Constants.BlockColor.RED, false);
        GameObject particle = Global.m_Particle[0];
        Assert.True(particle.GetComponent<CircleCollider2D>().enabled);
        Assert.False(particle.GetComponent<BoxCollider2D>().enabled);
        Assert.Same(Global.m_MissileSpriteBall[7], particle.GetComponent<SpriteRenderer>().sprite);
        Assert.Same(Global.m_MissileSpriteSquare[7], particle.transform.Find("Sprite").GetComponent<SpriteRenderer>().sprite);
        Assert.Equal("NoCollideParticle", particle.tag);
        Assert.Equal(LayerMask.NameToLayer("NoCollideParticle"), particle.layer);

        ParticleScript.resetParticles();
        ParticleScript.addParticle(0f, 0f, 1f, 0f, 1f, 1f, ShootBlockScript.MissileShape.SQUARE, Constants.BlockColor.BLUE, true);
        Assert.True(particle.GetComponent<BoxCollider2D>().enabled);
        Assert.False(particle.GetComponent<CircleCollider2D>().enabled);
        Assert.Equal("Particle", particle.tag);
    }

    [Fact]
    public void movingBlocksMoveTurnGrowAndReverseOncePerStep()
    {
        Game.start();
        Game.run("tap pushResumeButton");
        GameObject go = new GameObject("Mover");
        Rigidbody2D body = go.AddComponent<Rigidbody2D>();
        MoveBlockScript move = go.AddComponent<MoveBlockScript>();
        move.u_Velocity = new Vector2(1f, 0f);
        move.u_ReverseVelocity = new Vector2(-2f, 0f);
        move.u_Omega = 30f;
        move.u_ReverseOmega = -30f;
        move.u_ScaleSpeed = 1f;
        move.u_ScaleKeisuMax = 1.5f;
        new GameObject("Stop").tag = "StopBlock";
        // Over 0.25 s: x is 1 × 0.25 = 0.25, the angle 30 × 0.25 = 7.5 and the scale 1 + 1 × 0.25
        // = 1.25.
        Game.run("wait 0.25");
        Assert.Equal(0.25f, go.transform.position.x, 2);
        Assert.Equal(7.5f, go.transform.rotation.eulerAngles.z, 1);
        Assert.Equal(1.25f, go.transform.localScale.x, 2);
        Assert.Equal("MoveBlock", go.tag);
        Game.run("wait 0.5");
        // Half a second later the scale is expected at 1.283, below the 1.5 maximum, not the 1.75
        // of straight growth.
        Assert.Equal(1.283f, go.transform.localScale.x, 2);

        // Two hits with no time between them leave the reverse values -2 and -30 in place rather
        // than flipping twice; after 0.02 s a further stop hit flips back to the forward 1.
        Game.run("hit Mover LeftWall", "hit Mover Stop");
        Assert.Equal(-2f, body.velocity.x);
        Assert.Equal(-30f, body.angularVelocity);
        Game.run("wait 0.02", "hit Mover Stop");
        Assert.Equal(1f, body.velocity.x);

        // The turning empty turns 90 degrees a second.
        Transform empty = Game.find("MoveBlockEmpty").transform;
        float th = empty.rotation.eulerAngles.z;
        Game.run("wait 1");
        Assert.Equal(th + 90f, empty.rotation.eulerAngles.z, 2);
        // It turns by game time, so it stands still while the game is paused.
        Game.run("pause", "wait 1");
        Assert.Equal(th + 90f, empty.rotation.eulerAngles.z, 2);
    }

    /// <summary>
    /// Each target carries the tag under test and is named Hit plus that tag so the hit command and
    /// Game.find can reach it; Block, UnbreakableBlock and Ball are expected gone, Wall kept.
    /// </summary>
    [Fact]
    public void theBottomWallDestroysBlocksAndBallsOnly()
    {
        Game.start();
        Game.run("tap pushResumeButton");
        foreach (string tag in new[] { "Block", "UnbreakableBlock", "Ball", "Wall" })
        {
            new GameObject("Hit" + tag).tag = tag;
            Game.run("hit BottomWall Hit" + tag);
        }
        Assert.Null(Game.find("HitBlock"));
        Assert.Null(Game.find("HitUnbreakableBlock"));
        Assert.Null(Game.find("HitBall"));
        Assert.NotNull(Game.find("HitWall"));
    }

    /// <summary>
    /// After m_Hp is set directly, refreshGauge is called by hand and the scale is expected to drop
    /// from 4 to 2. With the left end fixed, the centre moves left by half the lost 2, to 1 left of
    /// the gauge object.
    /// </summary>
    [Fact]
    public void theHpGaugeFollowsHpWithItsLeftEndFixed()
    {
        Game.start();
        Game.run("tap pushResumeButton", "wait 0.1");
        HpGaugeScript gauge = Game.find("HpGauge").GetComponent<HpGaugeScript>();
        Assert.Equal(4f, gauge.u_Gauge.transform.localScale.x);
        gauge.m_Hp = 5f;
        gauge.refreshGauge();
        Assert.Equal(2f, gauge.u_Gauge.transform.localScale.x);
        Assert.Equal(gauge.transform.position.x - 1f, gauge.u_Gauge.transform.position.x, 3);
    }
}
