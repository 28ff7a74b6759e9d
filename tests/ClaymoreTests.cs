/*
 * Runs the claymore through a freshly built scene by feeding it commands, then checks what it
 * shows, plays and sends. Sounds and Sprite read the claymore's clip log and current sprite. Swing
 * draws the weapon, waits out the draw, applies the settings and swings once, so the damage, heal
 * and mana tests only assert on the result.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The claymore, through the scene that the example builds and the commands it reads.
public class ClaymoreTests : SceneTests
{
    /// <summary>
    /// Clip names in play order; index 0 is the swing, and any later ones come from hits.
    /// </summary>
    private string[] Sounds => scene.claymore.audioSource.played.Select(c => c.name).ToArray();

    private string Sprite => scene.claymore.GetComponent<SpriteRenderer>().sprite.name;

    // Draws the claymore and waits out the draw, then swings once and lets the swing end.
    private void Swing(params string[] settings)
    {
        // The empty command comes first so that WeaponClaymore counts as newly held, and 0.8 s
        // clears the 0.75 s draw lock.
        Run("", "WeaponClaymore", "wait 0.8");
        Run(settings);
        Run("Shoot", "wait 1");
    }

    [Fact]
    public void DrawingPlaysTheAnimationAndBlocksAttacksFor075Seconds()
    {
        Run("", "WeaponClaymore");
        Assert.Equal(new[] { "drawWeapon" }, scene.weaponsAnimation.played);
        // At 0.7 s the draw still blocks Shoot; the empty command releases it so the Shoot at 0.8
        // s is a fresh press.
        Run("wait 0.7", "Shoot", "");
        Assert.Empty(Sounds);
        Run("wait 0.1", "Shoot");
        Assert.Equal(new[] { "swing" }, Sounds);
    }

    [Fact]
    public void ShootRunsTheSpriteSwingAndBlanksTheAmmoText()
    {
        Run("", "WeaponClaymore", "wait 0.8");
        Assert.Equal("", scene.ammo.text);
        Assert.Equal("claymore0", Sprite);
        var shown = new List<string>();
        scene.Frame("Shoot");
        // Records each change of sprite over 80 frames, so the list holds claymore1 to claymore13
        // once each and then the return to claymore0.
        for (var frame = 0; frame < 80; frame++)
        {
            if (shown.LastOrDefault() != Sprite) shown.Add(Sprite);
            scene.Frame();
        }
        Assert.Equal(Enumerable.Range(1, 13).Select(i => "claymore" + i).Append("claymore0"), shown);
        Assert.Equal("swing", Sounds[0]);
        Assert.False(scene.claymore.IsInvoking("MainFunction"));
    }

    [Theory]
    [InlineData("set paused true")]
    [InlineData("set statsOpened true")]
    [InlineData("set spellsOpened true")]
    [InlineData("set roadmapOpened true")]
    [InlineData("set upgradesOpened true")]
    [InlineData("set waitTimer 1")]
    public void AMenuPauseOrWaitTimerStopsASwing(string block)
    {
        Swing(block);
        Assert.Empty(Sounds);
        Assert.Equal("claymore0", Sprite);
    }

    [Fact]
    public void TheSlashHurtsAndPushesWhatIsWithinReachAndSpillsBlood()
    {
        Swing("set strength 4");
        // With strength 4 the enemy and the crate each take four hits of 3; the shield and the far
        // enemy take none.
        Assert.Equal(Enumerable.Repeat("ApplyDamage 3", 4), scene.enemy.received);
        Assert.Equal(Enumerable.Repeat("ApplyDamage 3", 4), scene.crate.received);
        Assert.Empty(scene.shield.received);
        Assert.Empty(scene.farEnemy.received);
        Assert.Equal(new[] { "hit", "hitEnemy" }, Sounds.Skip(1).Distinct().OrderBy(s => s));
        // Twelve blood children across the three bodies, the shield included.
        Assert.Equal(12, scene.enemy.transform.childCount + scene.crate.transform.childCount + scene.shield.transform.childCount);
        // Each body is pushed straight away from the player at the origin.
        foreach (var target in new[] { scene.enemy, scene.crate })
        {
            var velocity = target.GetComponent<Rigidbody>().velocity;
            // The dot of the two unit vectors is 1 to three places, so the push runs along the
            // line from the origin.
            Assert.Equal(1, Vector3.Dot(velocity.normalized, target.transform.position.normalized), 3);
        }
        Assert.Equal(100, SCRIPT_PLAYER_SYSTEM.health);
    }

    [Fact]
    public void AxeUpgrade1ReachesFartherAndHealsPerEnemyRay()
    {
        Swing("set axeUpgrade 1", "set vitality 20");
        // Upgrade 1 brings the far enemy into reach for two hits of 1, and health ends at 115,
        // written as six heals of 2.5 on 100.
        Assert.Equal(Enumerable.Repeat("ApplyDamage 1", 2), scene.farEnemy.received);
        Assert.Equal(100 + 6 * 2.5f, SCRIPT_PLAYER_SYSTEM.health);
    }

    [Fact]
    public void AxeUpgrade2RaisesTheBaseDamageAndGivesManaPerEnemyRay()
    {
        Swing("set axeUpgrade 2", "set wisdom 10");
        Assert.Equal(Enumerable.Repeat("ApplyDamage 2", 4), scene.enemy.received);
        Assert.Equal(Enumerable.Repeat("ApplyDamage 2", 4), scene.crate.received);
        Assert.Empty(scene.farEnemy.received);
        Assert.Equal(4 * 1.5f, SCRIPT_PLAYER_SYSTEM.mana);
    }

    [Theory]
    [InlineData("set axeUpgrade 0", "ApplyDamage 6")]
    [InlineData("set axeUpgrade 2", "ApplyExplosiveDamage 7")]
    public void ThreeHitsInARowAdd5DamageThatExplodesWithAxeUpgrade2(string upgrade, string received)
    {
        Swing("set consecutiveHits 3", upgrade);
        // 6 is 1 plus the 5; with upgrade 2 it is the base 2 plus 5, giving 7, sent as explosive
        // damage.
        Assert.Equal(received, scene.enemy.received[0]);
    }
}
