/*
 * Turns a weapon icon index into a sprite name and loads that sprite from the weaponicon folder
 * under Resources, through one shared instance made on first use.
 */
using UnityEngine;

namespace SuperScrollView
{
    /// <summary>
    /// 武器图标: the nine weapon icons (MyWeapon.icon 0-8), from Resources/weaponicon.
    /// </summary>
    public class ResManagerWeapon
    {
        private const int IconCount = 9;

        private static ResManagerWeapon instance;

        public static ResManagerWeapon Get
        {
            get
            {
                if (instance == null)
                {
                    instance = new ResManagerWeapon();
                }

                return instance;
            }
        }

        public string GetSpriteNameByIndex(int index)
        {
            // An index out of range, such as -1 or 9, gives an empty name, so GetSpriteByIndex
            // returns null without calling Resources; 3 gives "weapon3".
            if (index < 0 || index >= IconCount)
            {
                return "";
            }

            return "weapon" + index;
        }

        public Sprite GetSpriteByName(string spriteName)
        {
            if (string.IsNullOrEmpty(spriteName))
            {
                return null;
            }

            // Resources.Load returns null when no sprite exists at that path.
            return Resources.Load<Sprite>("weaponicon/" + spriteName);
        }

        public Sprite GetSpriteByIndex(int index)
        {
            return GetSpriteByName(GetSpriteNameByIndex(index));
        }
    }
}
