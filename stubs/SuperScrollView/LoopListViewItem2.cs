// Stands in for SuperScrollView's LoopListViewItem2: the component on every item a LoopListView2 shows.
using UnityEngine;

namespace SuperScrollView
{
    public class LoopListViewItem2 : MonoBehaviour
    {
        // The data index this item shows; -1 while it is not shown.
        public int ItemIndex { get; set; } = -1;

        // The prefab it was cloned from (items are recycled per prefab).
        public string ItemPrefabName { get; set; }

        // For the game's callback: false on a newly cloned item, so it can set the item up once.
        public bool IsInitHandlerCalled { get; set; }

        public LoopListView2 ParentListView { get; set; }
    }
}
