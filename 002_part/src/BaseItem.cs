using UnityEngine;

/// <summary>
/// An item carried in the Inventory. A medical kit heals by healCount and is used up one at a
/// time; a key is used once.
/// </summary>
public class BaseItem : MonoBehaviour
{
    public Sprite icon;
    public int count = 1;
    public ItemType type;
    public string itemName;
    public int healCount = 30;

    public void Execute()
    {
        if (type == ItemType.medics)
        {
            PlayerController.Instance.AddHP(healCount);
            count--;
        }
        // Used up: a kit at 0, or a key, leaves the Inventory.
        if (type == ItemType.keys || count <= 0)
        {
            Inventory.Instance.items.Remove(this);
        }
    }
}
