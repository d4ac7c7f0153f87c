// Stands in for SuperScrollView's LoopListView2: a list view that asks its callback for the item of each index and keeps the shown items (nothing is laid out or drawn).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SuperScrollView
{
    public class LoopListView2 : MonoBehaviour
    {
        // Prefabs named by NewListViewItem; a child GameObject of the list with that name serves too.
        private readonly List<ItemPrefabConfData> mItemPrefabDataList = new List<ItemPrefabConfData>();
        private readonly List<LoopListViewItem2> mItemList = new List<LoopListViewItem2>();
        private readonly Dictionary<string, List<LoopListViewItem2>> mItemPool = new Dictionary<string, List<LoopListViewItem2>>();
        private Func<LoopListView2, int, LoopListViewItem2> mOnGetItemByIndex;
        private int mItemTotalCount;

        public List<ItemPrefabConfData> ItemPrefabDataList
        {
            get { return mItemPrefabDataList; }
        }

        public int ItemTotalCount
        {
            get { return mItemTotalCount; }
        }

        public int ShownItemCount
        {
            get { return mItemList.Count; }
        }

        public void InitListView(int itemTotalCount, Func<LoopListView2, int, LoopListViewItem2> onGetItemByIndex)
        {
            mOnGetItemByIndex = onGetItemByIndex;
            mItemTotalCount = Math.Max(0, itemTotalCount);
            ShowAllItems();
        }

        // Called by the game's callback: a recycled item of that prefab, or a new clone of it.
        public LoopListViewItem2 NewListViewItem(string itemPrefabName)
        {
            List<LoopListViewItem2> pool;
            if (mItemPool.TryGetValue(itemPrefabName, out pool))
            {
                while (pool.Count > 0)
                {
                    LoopListViewItem2 recycled = pool[0];
                    pool.RemoveAt(0);
                    if (recycled != null)
                    {
                        recycled.gameObject.SetActive(true);
                        return recycled;
                    }
                }
            }
            GameObject prefab = FindPrefab(itemPrefabName);
            if (prefab == null)
            {
                Debug.LogError("LoopListView2: no item prefab named " + itemPrefabName);
                return null;
            }
            // The prefab itself stays hidden; its clones are what the list shows.
            prefab.SetActive(false);
            GameObject go = Instantiate(prefab, transform);
            go.SetActive(true);
            LoopListViewItem2 item = go.GetComponent<LoopListViewItem2>();
            if (item == null)
            {
                item = go.AddComponent<LoopListViewItem2>();
            }
            item.ItemPrefabName = itemPrefabName;
            item.ParentListView = this;
            item.IsInitHandlerCalled = false;
            return item;
        }

        // resetPos (scroll back to the start) changes nothing here: every item is shown.
        public void SetListItemCount(int itemCount, bool resetPos = true)
        {
            mItemTotalCount = Math.Max(0, itemCount);
            ShowAllItems();
        }

        // Asks the callback again for every shown index.
        public void RefreshAllShownItem()
        {
            ShowAllItems();
        }

        // Brings item itemIndex to the panel start; the shown items are asked for again. All items are
        // always shown here, so neither the index (clamped to the list, as an index past the end
        // means the last item) nor offset changes which ones.
        public void MovePanelToItemIndex(int itemIndex, float offset)
        {
            if (mItemTotalCount == 0)
            {
                return;
            }
            ShowAllItems();
        }

        // Every index is shown (no viewport here): the old items go back to their pools and the
        // callback gives the item of each index, until it returns null.
        private void ShowAllItems()
        {
            foreach (LoopListViewItem2 item in mItemList)
            {
                RecycleItem(item);
            }
            mItemList.Clear();
            if (mOnGetItemByIndex == null)
            {
                return;
            }
            for (int i = 0; i < mItemTotalCount; i++)
            {
                LoopListViewItem2 item = mOnGetItemByIndex(this, i);
                if (item == null)
                {
                    break;
                }
                item.ItemIndex = i;
                item.ParentListView = this;
                mItemList.Add(item);
            }
        }

        private void RecycleItem(LoopListViewItem2 item)
        {
            if (item == null)
            {
                return;
            }
            item.ItemIndex = -1;
            item.gameObject.SetActive(false);
            string prefabName = item.ItemPrefabName ?? string.Empty;
            List<LoopListViewItem2> pool;
            if (!mItemPool.TryGetValue(prefabName, out pool))
            {
                pool = new List<LoopListViewItem2>();
                mItemPool[prefabName] = pool;
            }
            pool.Add(item);
        }

        private GameObject FindPrefab(string itemPrefabName)
        {
            foreach (ItemPrefabConfData data in mItemPrefabDataList)
            {
                if (data != null && data.mItemPrefab != null && data.mItemPrefab.name == itemPrefabName)
                {
                    return data.mItemPrefab;
                }
            }
            Transform child = transform.Find(itemPrefabName);
            return child != null ? child.gameObject : null;
        }
    }
}
