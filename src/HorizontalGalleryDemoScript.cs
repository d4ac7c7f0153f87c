using UnityEngine;

namespace SuperScrollView
{
    /// <summary>
    /// 角色画廊: the horizontal gallery of the roles (MyWeaponGM.roleWeapon, one item a role) on
    /// the weapon page. Changing role centres the role and shows its weapons and its equipped
    /// weapon.
    /// </summary>
    public class HorizontalGalleryDemoScript : MonoBehaviour
    {
        public LoopListView2 mLoopListView;
        public TopToBottomDemoScript myTopToBottomDemoScript;
        public bool isInit;

        private void Start()
        {
            mLoopListView.InitListView(MyWeaponGM._instance.roleWeapon.Length, OnGetItemByIndex);
            isInit = true;
            OnChangeRole();
        }

        /// <summary>
        /// Shows the current role (MyWeaponGM.roleNum); OnChangeRole(int) switches to that role.
        /// </summary>
        public void OnChangeRole()
        {
            OnChangeRole(MyWeaponGM._instance.roleNum);
        }

        public void OnChangeRole(int roleNum)
        {
            MyWeaponGM._instance.roleNum = roleNum;
            if (isInit)
            {
                mLoopListView.MovePanelToItemIndex(roleNum, 0f);
            }

            MyWeaponGM._instance.weaponuiManager.LeftToRightDemoScript.UpdateData();
            myTopToBottomDemoScript.OnChangeRoleWeaponShow(roleNum);
        }

        private LoopListViewItem2 OnGetItemByIndex(LoopListView2 listView, int index)
        {
            return listView.NewListViewItem("roleItem");
        }
    }
}
