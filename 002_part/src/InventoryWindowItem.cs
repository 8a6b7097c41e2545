/*
 * Drives one slot of the inventory window. InitItem binds a BaseItem and shows its icon and stack
 * count, DisableItem empties the slot, and UseItem consumes the bound item. Every use first checks
 * the shared Inventory.Instance.blockMultipleUsage flag, which this class only ever sets to true.
 * It then selects this slot in InventoryWindow.Instance, runs the item's Execute and calls the
 * window's UseItem. Key items also need and unlock the door held in
 * GameSceneLinkContainer.Instance.keyDoor.
 */
using UnityEngine;
using UnityEngine.UI;

using SmartLocalization;

public class InventoryWindowItem : MonoBehaviour {


    public Image icon;
    public Image background;
    public Text countText;

    private BaseItem currentItem;

    /// <summary>
    /// True while an item is bound: InitItem sets the reference and DisableItem clears it.
    /// </summary>
    public bool IsHaveItem
    {
        get
        {
            return currentItem != null;
        }
    }

    public void InitItem(BaseItem item)
    {
        currentItem = item;
        icon.gameObject.SetActive(true);

        
            icon.sprite = currentItem.icon;

        countText.text = item.count.ToString();
        // The number is hidden for single items. A count of 1 shows only the icon, while a count
        // of 3 shows the text "3".
        countText.gameObject.SetActive(item.count > 1);
    }

    public void DisableItem()
    {
        // Clearing the reference makes IsHaveItem false and turns UseItem into a no-op for this
        // slot.
        currentItem = null;
        icon.gameObject.SetActive(false);
        countText.gameObject.SetActive(false);
    }

    public void OnItemClick()
    {
    }

    public void UseItem()
    {

     

        if (currentItem != null)
        {
            // Non-key items are used directly; keys go to the else branch, which needs a target
            // door in the scene.
            if (this.currentItem.type != ItemType.keys)
            {

            // The flag is tested and then set before any work, so further uses are ignored while
            // it stays true. Nothing in this class sets it back to false.
            if (!Inventory.Instance.blockMultipleUsage)
            {
                Inventory.Instance.blockMultipleUsage = true;
                Debug.Log("UseItem");
                InventoryWindow.Instance.SetSelectedItem(this);

                if (currentItem != null)
                {
                    if (currentItem.type == ItemType.medics)
                    {
                        // Medics also count down the saved "MedCount" value. A key that was never
                        // saved reads as 0 from PlayerPrefs.
                        int medCount = PlayerPrefs.GetInt("MedCount");
                        medCount--;
                        PlayerPrefs.SetInt("MedCount",medCount);
                        
                    }
                 currentItem.Execute();

                InventoryWindow.Instance.UseItem();
                 }

            }

            }
            else
            {


                    // A key is usable only when the scene has a linked key door and no use is in
                    // progress; otherwise the press does nothing.
                    if (GameSceneLinkContainer.Instance.keyDoor != null && !Inventory.Instance.blockMultipleUsage)
                   {
                        // The DoorObject is unlocked directly. Then the door's doorPlayerPrKey is
                        // saved as 1 and the key's itemName as 2 in PlayerPrefs, so both states
                        // are stored between sessions.
                        GameSceneLinkContainer.Instance.keyDoor.GetComponent<DoorObject>().isLocked = false;
                                    WindowsManager.Instance.OpenTextWindow(LanguageManager.Instance.GetTextValue("KeyUsed"));
                        string strDoor= GameSceneLinkContainer.Instance.keyDoor.GetComponent<OpenDoorOnStart>().doorPlayerPrKey;
                       PlayerPrefs.SetInt(strDoor, 1);
                        PlayerPrefs.SetInt(currentItem.itemName, 2);
                                    if (!Inventory.Instance.blockMultipleUsage)
                                    {
                                        Inventory.Instance.blockMultipleUsage = true;
                                        Debug.Log("UseItem");
                                        InventoryWindow.Instance.SetSelectedItem(this);

                                        if (currentItem != null)
                                        {

                                            currentItem.Execute();
                                            InventoryWindow.Instance.UseItem();
                                        }
                                    }
                }

            }

        }
    }

    public void OnPointerEnter()
    {
        // Hovering only makes this slot the selected one in the window; it does not use the item.
        InventoryWindow.Instance.SetSelectedItem(this);
    }

    public void SetTexture(Sprite sprite)
    {
        // Only the background changes; the item icon is left as it is.
        background.sprite = sprite;
    }

   
}
