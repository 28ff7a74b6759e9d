/*
 * Runs the weapon switch through a freshly built scene and a prefs file written beforehand, then
 * checks the selected slot, the weapon objects shown, the crosshair and the weapon bar. Slot reads
 * the static selection, ActiveWeapons lists the weapon objects that are out, and Switches counts
 * switch clips. Empty commands between presses of the same binding let each press count as new.
 */
using System.IO;
using System.Linq;
using Xunit;

// The weapon switch, through the scene that the example builds and the commands it reads.
public class WeaponSwitchTests : SceneTests
{
    /// <summary>
    /// Can name a slot whose weapon is not shown, as the pickup and find tests show.
    /// </summary>
    private int Slot => SCRIPT_WEAPON_SWITCH.selectedWeapon;

    private string[] ActiveWeapons => scene.weapons.Where(w => w.activeSelf).Select(w => w.name).ToArray();

    /// <summary>
    /// Four NextWeapon presses give four clips, so the count tracks the number of switches.
    /// </summary>
    private int Switches => scene.weaponSwitch.audioSource.played.Count;

    [Fact]
    public void StartRestoresTheSavedWeaponAndItsCrosshair()
    {
        // Slot 4 is the shotgun, which is owned before the first frame runs.
        File.WriteAllText("prefs.txt", "Active Weapon=4\n");
        Run("set gotShotgun 1", "");
        Assert.Equal(4, Slot);
        Assert.Equal(new[] { "Shotgun" }, ActiveWeapons);
        Assert.Equal("crosshair2", scene.crosshair.sprite.name);
    }

    [Fact]
    public void AnUnownedSavedSlotChangesNothing()
    {
        // Slot 14 is not owned, so the dagger in slot 0 stays out and no crosshair sprite is set.
        File.WriteAllText("prefs.txt", "Active Weapon=14\n");
        Run("");
        Assert.Equal(new[] { "Dagger" }, ActiveWeapons);
        Assert.Null(scene.crosshair.sprite);
    }

    [Fact]
    public void NextWeaponSkipsUnownedSlotsAndWrapsPast14()
    {
        // Owned slots are 0, 1, 11 and the shotgun's 4, so the presses go 0 to 1 to 4 to 11 and
        // wrap to 0: four switches.
        Run("set gotShotgun 1", "", "NextWeapon");
        Assert.Equal(1, Slot);
        Run("", "NextWeapon");
        Assert.Equal(new[] { "Shotgun" }, ActiveWeapons);
        Run("", "NextWeapon");
        Assert.Equal(11, Slot);
        Run("", "NextWeapon");
        Assert.Equal(0, Slot);
        Assert.Equal(new[] { "Dagger" }, ActiveWeapons);
        Assert.Equal(4, Switches);
    }

    [Fact]
    public void PreviousWeaponWrapsBelow0AndSkipsUnownedSlots()
    {
        // From 0 the first press wraps to the reactor, then steps to 11, 4, 1 and 0: five
        // switches.
        Run("set gotShotgun 1", "set gotChainReactor 1", "", "PreviousWeapon");
        Assert.Equal(new[] { "Reactor" }, ActiveWeapons);
        Run("", "PreviousWeapon");
        Assert.Equal(11, Slot);
        Run("", "PreviousWeapon");
        Assert.Equal(4, Slot);
        Run("", "PreviousWeapon", "", "PreviousWeapon");
        Assert.Equal(0, Slot);
        Assert.Equal(5, Switches);
    }

    [Fact]
    public void DirectBindingsSwitchToOwnedSlotsOnly()
    {
        Run("", "WeaponShotgun");
        Assert.Equal(0, Slot);
        Run("set gotShotgun 1", "", "WeaponShotgun");
        Assert.Equal(new[] { "Shotgun" }, ActiveWeapons);
        // Pressing the binding of the slot already selected plays no second switch.
        Run("", "WeaponShotgun");
        Assert.Equal(1, Switches);
        // No empty command is needed since WeaponWand differs from the last binding; slot 3 uses
        // crosshair1.
        Run("set gotWand 1", "WeaponWand");
        Assert.Equal(3, Slot);
        Assert.Equal("crosshair1", scene.crosshair.sprite.name);
    }

    [Fact]
    public void HoldingUseBlocksEverySwitchKey()
    {
        // Use is held together with each switch binding in the same frame.
        Run("", "Use NextWeapon", "", "Use PreviousWeapon", "", "Use WeaponClaymore");
        Assert.Equal(0, Slot);
        Assert.Equal(0, Switches);
    }

    [Theory]
    [InlineData("set paused true")]
    [InlineData("set statsOpened true")]
    [InlineData("set spellsOpened true")]
    [InlineData("set upgradesOpened true")]
    [InlineData("set roadmapOpened true")]
    [InlineData("set entering true")]
    public void AnOpenMenuPauseOrEnteringBlocksSwitching(string block)
    {
        // Both cycling and the direct binding are ignored while the block is set.
        Run("", block, "NextWeapon", "", "WeaponClaymore");
        Assert.Equal(new[] { "Dagger" }, ActiveWeapons);
        Assert.Equal(0, Switches);
    }

    [Fact]
    public void TheBarShowsForAboutOneSecondAfterASwitch()
    {
        Run("");
        Assert.False(scene.bar.activeSelf);
        Run("NextWeapon", "");
        Assert.True(scene.bar.activeSelf);
        // Still shown at 0.9 s, hidden by 1.1 s.
        Run("wait 0.9");
        Assert.True(scene.bar.activeSelf);
        Run("wait 0.2");
        Assert.False(scene.bar.activeSelf);
    }

    [Fact]
    public void TheCrosshairSettingHidesOrShowsTheCrosshair()
    {
        File.WriteAllText("prefs.txt", "Crosshair=0\n");
        // A Crosshair value of 0 disables the crosshair, while 1 and 2 both enable it.
        Run("");
        Assert.False(scene.crosshair.enabled);
        File.WriteAllText("prefs.txt", "Crosshair=1\n");
        Run("");
        Assert.True(scene.crosshair.enabled);
        File.WriteAllText("prefs.txt", "Crosshair=2\n");
        Run("");
        Assert.True(scene.crosshair.enabled);
    }

    [Fact]
    public void TheBarEnlargesTheSelectedIconDrawsItLastAndDimsEmptyOnes()
    {
        Run("set gotPistol 1", "set pistolAmmo 5", "set gotShotgun 1", "set gotSuperShotgun 1", "", "WeaponPistol");
        // The selected icon moves to child 14, the last of the 15, so it draws over the rest.
        Assert.Equal(scene.icons[2].transform, scene.bar.transform.GetChild(14));
        Assert.Equal((90f, Scene.Org), (scene.icons[2].GetComponent<UnityEngine.RectTransform>().sizeDelta.x, scene.icons[2].color));
        Assert.Equal((70f, Scene.Rest), (scene.icons[0].GetComponent<UnityEngine.RectTransform>().sizeDelta.x, scene.icons[0].color));
        // The shotgun and the super shotgun share one empty pool.
        Assert.Equal(Scene.Empty, scene.icons[4].color);
        Assert.Equal(Scene.Empty, scene.icons[5].color);
        Run("WeaponSSG");
        // Selected but out of ammo: it grows to 90 yet keeps the empty colour.
        Assert.Equal((90f, Scene.Empty), (scene.icons[5].GetComponent<UnityEngine.RectTransform>().sizeDelta.x, scene.icons[5].color));
        Run("set shotgunAmmo 2", "WeaponShotgun");
        // Ammo in the shared shotgun pool lifts the dimming from the super shotgun icon too.
        Assert.Equal(Scene.Rest, scene.icons[5].color);
    }

    [Fact]
    public void UpgradeLevelsSwapTheBarSprites()
    {
        Run("set axeUpgrade 1", "");
        Assert.Equal("weaponSprite0", scene.icons[1].sprite.name);
        Run("set axeUpgrade 2", "set staffUpgrade 1", "");
        Assert.Equal("weaponSprite1", scene.icons[1].sprite.name);
        Assert.Equal("weaponSprite26", scene.icons[3].sprite.name);
        Run("set axeUpgrade 0", "");
        // Dropping back to level 0 leaves the last swapped sprite in place.
        Assert.Equal("weaponSprite1", scene.icons[1].sprite.name);
    }

    [Fact]
    public void OnlyTheIconsOfOwnedWeaponsShow()
    {
        Run("");
        // With nothing picked up, slots 0, 1 and 11 are owned.
        Assert.Equal(new[] { 0, 1, 11 }, Enumerable.Range(0, 15).Where(i => scene.icons[i].gameObject.activeSelf));
        Run("set gotWand 1", "");
        Assert.Equal(new[] { 0, 1, 3, 11 }, Enumerable.Range(0, 15).Where(i => scene.icons[i].gameObject.activeSelf));
    }

    [Fact]
    public void PickupWeaponShowsTheSlotOnlyOnceItIsOwned()
    {
        // Picking up unowned slot 10 sets the slot but leaves the dagger out.
        Run("", "pickup 10");
        Assert.Equal(10, Slot);
        Assert.Equal(new[] { "Dagger" }, ActiveWeapons);
        Run("set gotCrossbow 1", "pickup 10");
        Assert.Equal(new[] { "Crossbow" }, ActiveWeapons);
        Assert.Equal("crosshair6", scene.crosshair.sprite.name);
    }

    [Fact]
    public void FindNextWeaponStepsOnFromAnUnownedSlotOnly()
    {
        Run("set gotShotgun 1", "", "set selectedWeapon 4", "find");
        Assert.Equal(new[] { "Shotgun" }, ActiveWeapons);
        // Slot 4 is owned, so find leaves it; slot 5 is not, so it steps on to 11, the claymore.
        Run("set selectedWeapon 5", "find");
        Assert.Equal(11, Slot);
        Assert.Equal(new[] { "Claymore" }, ActiveWeapons);
    }
}
