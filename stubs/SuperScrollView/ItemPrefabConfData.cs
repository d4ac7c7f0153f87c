// Stands in for SuperScrollView's ItemPrefabConfData: a prefab a LoopListView2 can clone items from.
using UnityEngine;

namespace SuperScrollView
{
    public class ItemPrefabConfData
    {
        public GameObject mItemPrefab = null;
    }
}
