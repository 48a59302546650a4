using UnityEngine;
using Xunit;

public class BlockTests
{
    [Fact]
    public void thePlatesMissileHurtsAShooterAndAnEnemyMissileDoesNot()
    {
        Game.start();
        Game.run("tap pushResumeButton", "wait 0.1");
        int missiles = Game.flying(Global.m_MissileBlock);
        Game.run("tap shoot", "hit MyMissileBlock ShootBlock");
        Assert.Equal(30, Game.flying(Global.m_Particle));
        Assert.Equal(missiles, Game.flying(Global.m_MissileBlock));

        GameObject enemy = Game.find("MissileBlock");
        Game.run("hit MissileBlock ShootBlock");
        Assert.Equal(30, Game.flying(Global.m_Particle));
        Assert.True(enemy.activeSelf);

        // On anything else the plate's missile gives wall sparks.
        Game.run("tap shoot", "hit MyMissileBlock LeftWall");
        Assert.Equal(40, Game.flying(Global.m_Particle));
    }
}
