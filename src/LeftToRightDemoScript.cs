using UnityEngine;

namespace SuperScrollView
{
    /// <summary>
    /// 武器列表: the horizontal list of the current role's weapons (WeaponDataMgr), one weaponItem
    /// a row.
    /// </summary>
    public class LeftToRightDemoScript : MonoBehaviour
    {
        public LoopListView2 mLoopListView;

        private bool isListInit;

        private void Start()
        {
            InitList();
        }

        private void InitList()
        {
            if (isListInit)
            {
                return;
            }

            isListInit = true;
            // The rows are made by the list view; none exists before it starts.
            MyWeaponGM._instance.weaponItems.Clear();
            mLoopListView.InitListView(WeaponDataMgr.Get.TotalItemCount, OnGetItemByIndex);
        }

        /// <summary>
        /// Shows the weapons again after they or the role changed.
        /// </summary>
        public void UpdateData()
        {
            if (!isListInit)
            {
                InitList();
                return;
            }

            mLoopListView.SetListItemCount(WeaponDataMgr.Get.TotalItemCount, false);
            mLoopListView.RefreshAllShownItem();
            // Rows the list view put back in its pool show no weapon.
            MyWeaponGM._instance.weaponItems.RemoveAll(row => row.GetComponent<LoopListViewItem2>().ItemIndex < 0);
        }

        private LoopListViewItem2 OnGetItemByIndex(LoopListView2 listView, int index)
        {
            MyWeapon weapon = WeaponDataMgr.Get.GetItemDataByIndex(index);
            if (weapon == null)
            {
                return null;
            }

            LoopListViewItem2 item = listView.NewListViewItem("weaponItem");
            item.GetComponent<weaponItem>().SetItemData(weapon, index);
            return item;
        }
    }
}
