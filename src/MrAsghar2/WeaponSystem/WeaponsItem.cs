namespace MrAsghar2.WeaponSystem
{
    /// <summary>
    /// The weapon models; each has one Weapon asset under Resources/Weapons.
    /// </summary>
    public enum WeaponsItem
    {
        Pistol,
        Shotgun
    }
}
