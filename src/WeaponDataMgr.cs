/*
 * Supplies the weapon list with the current role's weapons. RoleWeapons rebuilds the filtered list
 * from MyWeaponGM on every call, so TotalItemCount and GetItemDataByIndex follow role changes and
 * new weapons with no refresh step. If there is no MyWeaponGM, the list is empty.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SuperScrollView
{
    /// <summary>
    /// 武器列表数据: the weapons the list shows, those of MyWeaponGM.myWeapons that the current
    /// role (MyWeaponGM.roleNum) can hold, in the order they were got.
    /// </summary>
    public class WeaponDataMgr
    {
        private static WeaponDataMgr instance;

        public static WeaponDataMgr Get
        {
            get
            {
                // The instance is created lazily on first access and is never reset.
                if (instance == null)
                {
                    instance = new WeaponDataMgr();
                }

                return instance;
            }
        }

        public int TotalItemCount
        {
            get { return RoleWeapons().Count; }
        }

        public MyWeapon GetItemDataByIndex(int index)
        {
            List<MyWeapon> weapons = RoleWeapons();
            // An index out of range gives null rather than throwing: with 3 weapons, index 3 or -1
            // returns null.
            if (index < 0 || index >= weapons.Count)
            {
                return null;
            }

            return weapons[index];
        }

        private static List<MyWeapon> RoleWeapons()
        {
            List<MyWeapon> weapons = new List<MyWeapon>();
            if (MyWeaponGM._instance == null)
            {
                return weapons;
            }

            // Role 13 maps to daokuang, so only weapons whose WeaponType is 1 are kept.
            int type = WeaponTypeOfRole(MyWeaponGM._instance.roleNum);
            foreach (MyWeapon weapon in MyWeaponGM._instance.myWeapons)
            {
                if (weapon.WeaponType == type)
                {
                    weapons.Add(weapon);
                }
            }

            return weapons;
        }

        /// <summary>
        /// As in MyWeaponGM: roles 0-3, 12 and 15 hold bairen weapons (0), 4-7, 13 and 16 daokuang
        /// weapons (1), 8-11, 14 and 17 xueji weapons (2).
        /// </summary>
        private static int WeaponTypeOfRole(int roleNum)
        {
            if ((roleNum >= 4 && roleNum <= 7) || roleNum == 13 || roleNum == 16)
            {
                return (int)MyWeaponType.Weapontype.daokuang;
            }

            if ((roleNum >= 8 && roleNum <= 11) || roleNum == 14 || roleNum == 17)
            {
                return (int)MyWeaponType.Weapontype.xueji;
            }

            // Every role outside the two sets above falls through to bairen, including negative
            // roles and roles above 17.
            return (int)MyWeaponType.Weapontype.bairen;
        }
    }
}
