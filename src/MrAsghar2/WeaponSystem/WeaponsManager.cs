/*
 * Loads every Weapon asset in the Resources "Weapons" folder once, at construction. It resets each
 * weapon's runtime strength, fills blank English names from the asset name, and takes the first
 * default-flagged weapon as both the default and the current weapon. Later calls look weapons up
 * by model or English name and change the selection. Edits to unlocked and currentStrenght are
 * written to the loaded asset objects themselves.
 */
using UnityEngine;

namespace MrAsghar2.WeaponSystem
{
    public class WeaponsManager
    {
        public Weapon defaultWeapon { get; private set; }
        public Weapon[] weapons { get; private set; }
        public Weapon currentWeapon { get; private set; }

        public WeaponsManager()
        {
            weapons = Resources.LoadAll<Weapon>("Weapons");

            for (int i = 0; i <= weapons.Length - 1; i++)
            {
                weapons[i].currentStrenght = weapons[i].strenght;

                if (string.IsNullOrEmpty(weapons[i].enName))
                {
                    weapons[i].enName = weapons[i].name;
                }
                
                // The null check keeps the first default found in load order and ignores any later
                // flagged ones.
                if (weapons[i].defaultWeapon && defaultWeapon == null)
                {
                    defaultWeapon = weapons[i];
                    currentWeapon = defaultWeapon;
                }
            }

            // These errors are only logged. With no default, currentWeapon stays null until a
            // SelectWeapon call sets it.
            if (weapons.Length <= 0)
            {
                Debug.LogError("No Weapon Defined");
            }

            if (defaultWeapon == null)
            {
                Debug.LogError("No Default Weapon Defined");
            }
        }

        /// <summary>
        /// Returns whether the weapon can still be used after this use. For example, strength 5
        /// with weakness 2 gives 3 and then 1 (true), then -1 (false); after that every call
        /// returns false without subtracting. Invulnerable weapons return true and lose nothing.
        /// </summary>
        public bool ConsumeWeaponStrength()
        {
            if(currentWeapon.invulnerable)
            {
                return true;
            }

            if (currentWeapon.currentStrenght > 0)
            {
                currentWeapon.currentStrenght -= currentWeapon.weakness;

                if(currentWeapon.currentStrenght <= 0)
                {
                    return false;
                }

                return true;
            }

            return false;
        }

        public bool TryGetWeapon(WeaponsItem model,ref Weapon weapon)
        {
            // The search runs from the end, so if two assets share a model, the later one in load
            // order wins. When nothing matches, weapon is left unchanged.
            for (int i = weapons.Length - 1; i >= 0; i--)
            {
                if (weapons[i].weaponModel == model)
                {
                    weapon = weapons[i];
                    return true;
                }
            }

            return false;
        }

        public void SetWeaponUnlocked(WeaponsItem model)
        {
            for (int i = weapons.Length - 1; i >= 0; i--)
            {
                if (weapons[i].weaponModel == model)
                {
                    weapons[i].unlocked = true;
                    break;
                }
            }
        }

        public void SelectWeapon(WeaponsItem model)
        {
            for (int i = weapons.Length - 1; i >= 0; i--)
            {
                if (weapons[i].weaponModel == model)
                {
                    currentWeapon = weapons[i];
                    break;
                }
            }
        }

        public void SelectWeapon(string weaponName)
        {
            for (int i = weapons.Length - 1; i >= 0; i--)
            {
                // Matches on enName, which the constructor filled from the asset name if it was
                // empty. If nothing matches, the selection stays as it was.
                if (weapons[i].enName == weaponName)
                {
                    currentWeapon = weapons[i];
                    break;
                }
            }
        }

        public void SelectWeapon(Weapon weapon)
        {
            // The given weapon is used as is, without checking that it is in the loaded array.
            currentWeapon = weapon;
        }
    }
}
