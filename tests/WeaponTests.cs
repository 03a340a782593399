/*
 * Exercises the weapon manager as a plain object, with no scene. A new manager holds one weapon
 * per model at full strength, with the unlocked default as current. Consuming wears the current
 * weapon unless it is invulnerable, and weapons are found, unlocked and selected by model, name or
 * object.
 */
using System;
using System.Linq;
using MrAsghar2.WeaponSystem;
using Xunit;

public class WeaponTests
{
    [Fact]
    public void NewManagerLoadsTheShippedWeaponsWithFullStrengthAndTheDefaultAsCurrent()
    {
        var manager = new WeaponsManager();
        // Sorting the models and comparing them with every enum value proves that each model
        // appears exactly once.
        Assert.Equal(Enum.GetValues<WeaponsItem>(), manager.weapons.Select(weapon => weapon.weaponModel).OrderBy(model => model));
        Assert.All(manager.weapons, weapon => Assert.Equal(weapon.strenght, weapon.currentStrenght));
        Assert.True(manager.defaultWeapon.defaultWeapon && manager.defaultWeapon.unlocked);
        Assert.Same(manager.defaultWeapon, manager.currentWeapon);
    }

    [Fact]
    public void ConsumingWearsTheCurrentWeaponByItsWeaknessButNeverAnInvulnerableOne()
    {
        var manager = new WeaponsManager();
        manager.SelectWeapon(WeaponsItem.Shotgun);
        // The shotgun survives two uses, and each use after that fails.
        Assert.Equal(new[] { true, true, false, false }, Enumerable.Range(0, 4).Select(i => manager.ConsumeWeaponStrength()));

        manager.SelectWeapon(manager.defaultWeapon);
        Assert.True(manager.defaultWeapon.invulnerable);
        Assert.All(Enumerable.Range(0, 10), i => Assert.True(manager.ConsumeWeaponStrength()));
    }

    [Fact]
    public void WeaponsAreFoundUnlockedAndSelectedByModelNameOrObject()
    {
        var manager = new WeaponsManager();
        Weapon found = null;
        Assert.True(manager.TryGetWeapon(WeaponsItem.Shotgun, ref found));
        Assert.Equal(WeaponsItem.Shotgun, found.weaponModel);
        var shotgun = found;
        // A failed lookup returns false and leaves the ref as it was.
        Assert.False(manager.TryGetWeapon((WeaponsItem)99, ref found));
        Assert.Same(shotgun, found);

        Assert.False(shotgun.unlocked);
        manager.SetWeaponUnlocked(WeaponsItem.Shotgun);
        Assert.True(shotgun.unlocked);

        manager.SelectWeapon(WeaponsItem.Shotgun);
        Assert.Same(shotgun, manager.currentWeapon);
        manager.SelectWeapon("Pistol");
        Assert.Same(manager.defaultWeapon, manager.currentWeapon);
        manager.SelectWeapon("Rocket");
        Assert.Same(manager.defaultWeapon, manager.currentWeapon);
        manager.SelectWeapon(shotgun);
        Assert.Same(shotgun, manager.currentWeapon);
    }
}
