/*
 * One entry of the inventory prompt menu. Highlighting changes only its background alpha. Execute
 * performs the action for its type and then always closes the menu. Pointer entry hands the
 * highlight to the menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryPromptMenuItem : MonoBehaviour
{
    public Image bgImage;
    public PromptItemType itemType = PromptItemType.Check;
    // Use this for initialization
    void Start ()
    {
        if (bgImage == null)
        {
            bgImage = GetComponent<Image>();
        }
    }
	
    public void SetSelected()
    {
        // Both states use the same tint; selected sets alpha to 0 and unselected sets it to 0.5.
        bgImage.color = new Color(1f, 1f, 225f / 255f, 0f);
    }
    public void SetUnselected()
    {
        bgImage.color = new Color(1f, 1f, 225f / 255f, .5f);
    }

    public void Execute()
    {
        // Only Check has an action, which uses the slot currently selected in InventoryWindow; any
        // other type just closes the menu.
        switch (itemType)
        {
            case PromptItemType.Check:
                InventoryWindow.Instance.UseItem();
                break;
        }
        InventoryPromptMenu.Instance.CloseMenu();
    }

    public void OnPointerEnter()
    {
        InventoryPromptMenu.Instance.SetSelectedItem(this);
    }
}
