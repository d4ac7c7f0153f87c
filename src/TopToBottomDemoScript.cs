using UnityEngine;

namespace SuperScrollView
{
    /// <summary>
    /// 角色武器展示: shows the weapon a role has equipped, on the role and in the property panel,
    /// in place of any weapon only previewed from the list.
    /// </summary>
    public class TopToBottomDemoScript : MonoBehaviour
    {
        public void OnChangeRoleWeaponShow(int roleNum)
        {
            MyWeaponGM gm = MyWeaponGM._instance;
            if (roleNum < 0 || roleNum >= gm.roleWeapon.Length || gm.roleWeapon[roleNum] == null)
            {
                return;
            }

            MyWeapon weapon = gm.roleWeapon[roleNum];
            gm.ClearYiXuanZhong();
            gm.OnClickEquipWeapon(weapon, false);
            gm.weaponuiManager.SetWeaponProperty(weapon);
        }
    }
}
