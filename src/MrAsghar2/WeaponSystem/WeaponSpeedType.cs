/*
 * Two weapon speeds; Slow, being zero, is the enum's default value.
 */
namespace MrAsghar2.WeaponSystem
{
    public enum WeaponSpeedType
    {
        Slow,
        Fast
    }
}
