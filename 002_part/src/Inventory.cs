using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The items the player carries, shown by InventoryWindow.
/// </summary>
public class Inventory : MonoBehaviour
{
    public static Inventory Instance;
    public List<BaseItem> items;
    /// <summary>
    /// Set by a use; cleared after that frame, so one press uses an item once.
    /// </summary>
    public bool blockMultipleUsage;

    public int ItemsCount { get { return items.Count; } }

    void Awake()
    {
        Instance = this;
    }

    void LateUpdate()
    {
        blockMultipleUsage = false;
    }

    public BaseItem GetItemAtIndex(int index)
    {
        return items[index];
    }
}
