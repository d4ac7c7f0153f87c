using UnityEngine;
using UnityEngine.UI;

namespace SuperScrollView
{
    /// <summary>
    /// 武器列表项: one row of the weapon list (LeftToRightDemoScript), showing one weapon of the
    /// current role: its icon tinted by score, the equipped mark and the selected mark.
    /// </summary>
    public class weaponItem : MonoBehaviour
    {
        public Image mIcon;
        public GameObject yiXuanZhong;
        public GameObject yizhuangbei;
        public MyWeapon MyWeapon;
        public int mItemDataIndex = -1;

        /// <summary>
        /// Fills the row with the weapon at itemIndex of WeaponDataMgr.
        /// </summary>
        public void SetItemData(MyWeapon weapon, int itemIndex)
        {
            if (MyWeapon != weapon)
            {
                yiXuanZhong.SetActive(false);
            }

            MyWeapon = weapon;
            mItemDataIndex = itemIndex;
            mIcon.sprite = ResManagerWeapon.Get.GetSpriteByIndex(weapon.icon);
            mIcon.color = MyWeaponGM._instance.weaponuiManager.SetImageColor(weapon.WeaponScore);
            yizhuangbei.SetActive(weapon.isPutOn && weapon.PutOnID == MyWeaponGM._instance.roleNum);
            // MyWeaponGM clears and reads the marks of every row through weaponItems.
            if (!MyWeaponGM._instance.weaponItems.Contains(this))
            {
                MyWeaponGM._instance.weaponItems.Add(this);
            }
        }

        /// <summary>
        /// Selecting the row: the weapon becomes MyWeaponGM.selectWeapon, is previewed and is no
        /// longer new.
        /// </summary>
        public void MyOnPointerDown()
        {
            if (MyWeapon == null)
            {
                return;
            }

            MyWeapon.isNew = false;
            MyWeaponGM._instance.selectWeapon = gameObject;
            MyWeaponGM._instance.OnClickEquipWeapon();
        }
    }
}
