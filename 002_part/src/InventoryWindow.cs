/*
 * Inventory screen laid out as a 4×4 grid. Init sets the HP animator state and fills slots in
 * order from Inventory, disabling the rest. Update ignores all input while the pickup window is
 * active. Back closes the window, and an open prompt menu stops further handling. Otherwise the
 * stick moves one cell per push with wraparound, and Action opens the prompt menu for a filled
 * slot. The selection is held both as selectedItem and as grid coordinates in selectedIndex, with
 * the background sprite swapped between normal and selected.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InventoryWindow : MonoBehaviour
{


	public Transform itemsHolder;
	public InventoryWindowItem itemPrefab;
	public List<InventoryWindowItem> items;
	public Animator hpAnimator;
    public Sprite selectedBg;
    public Sprite normalBg;
    public InventoryPromptMenu promptMenu;
    public InventoryPickupItemWindow pickupItemWindow;
    InventoryWindowItem selectedItem;
    Vector2 selectedIndex;
    int selectedItemIndex;

    public static InventoryWindow Instance;
    private bool canMove = true;

    // Use this for initialization
    void Start()
    {
		selectedIndex = new Vector2(0, 0);
        Instance = this;
        // With the stick at rest Move takes no step, so this highlights items[0] and sets
        // selectedItem, which OpenPromptMenu later reads.
        Move();
    }

	public void Init()
	{
		hpAnimator.SetInteger("state", PlayerController.Instance.GetHPState);

		// Slots map one-to-one to inventory positions; slots past Inventory's item count are
		// disabled rather than left with stale contents.
		for (int i = 0; i < items.Count; i++)
		{
			if (i < Inventory.Instance.ItemsCount)
			{
				items[i].InitItem(Inventory.Instance.GetItemAtIndex(i));
			}
			else
			{
				items[i].DisableItem();
			}
		}
	}
    public void CloseWindow()
    {
        gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (pickupItemWindow.isActiveAndEnabled)
        {
            return;
        }
        if (Input.GetButtonDown("BackBtn"))
        {
            CloseWindow();
        }
        // While the prompt menu is open, it owns the stick and Action, and the grid keeps its cell.
        if (promptMenu.isActiveAndEnabled)
        {
            return;
        }
		// The latch re-arms only when both axes are at rest, so a held or diagonal push moves one
		// cell per push.
		if (Input.GetAxis("Horizontal") == 0 && Input.GetAxis("Vertical") == 0)
		{
				canMove = true;
		}
		else if (Input.GetAxis("Horizontal") != 0 || Input.GetAxis("Vertical") != 0)
		{
				if (canMove)
						{
							canMove =false;
							Move();
						}
		}
		if (Input.GetButtonDown("Action"))
		{
		    OpenPromptMenu();
		}
    }

    void Move()
    {
        int directionX = 0;
        int directionY = 0;

        if (Input.GetAxis("Horizontal") < 0)
            directionX = -1;
        else if (Input.GetAxis("Horizontal") > 0)
            directionX = 1;

        if (Input.GetAxis("Vertical") < 0)
            directionY = -1;
        else if (Input.GetAxis("Vertical") > 0)
            directionY = 1;

        int trueSelectedIndexX = (int)selectedIndex.x;
        int trueSelectedIndexY = (int)selectedIndex.y;

        trueSelectedIndexX += directionX;
        // Vertical is subtracted so pushing up moves to a smaller row. A diagonal push changes
        // both coordinates in the same step.
        trueSelectedIndexY -= directionY;
        // Each coordinate wraps within 0–3; for example, x=3 pushed right becomes 4 and resets to
        // 0, and y=0 pushed up becomes -1 and becomes 3.
        if (trueSelectedIndexX >= 4)
        {
            trueSelectedIndexX = 0;
        }
        if (trueSelectedIndexY >= 4)
        {
            trueSelectedIndexY = 0;
        }
        
        if (trueSelectedIndexX < 0)
        {
            trueSelectedIndexX = 3;
        }
        if (trueSelectedIndexY < 0)
        {
            trueSelectedIndexY = 3;
        }
        // The indexing reaches up to 3+3*4 = 15, so items must hold at least 16 slots.
        if (selectedItem != null)
        {
            selectedItem.SetTexture(normalBg);
        }
        // Row-major index. For example, x=2, y=1 gives items[6].
        selectedItem = items[trueSelectedIndexX + trueSelectedIndexY * 4];
        selectedItem.SetTexture(selectedBg);
        selectedIndex = new Vector2(trueSelectedIndexX, trueSelectedIndexY);
    }
    public void SetSelectedItem(InventoryWindowItem item)
    {
        if (pickupItemWindow.isActiveAndEnabled)
        {
            return;
        }
        if (selectedItem != null)
        {
            selectedItem.SetTexture(normalBg);
        }
        // Pointer selection does not update selectedIndex, so the next stick step starts from the
        // last cell chosen with the stick.
        selectedItem = item;
        selectedItem.SetTexture(selectedBg);
    }
    public void OpenPromptMenu()
    {
        // Empty slots and an open pickup window both keep the prompt menu closed.
        if (selectedItem.IsHaveItem && !pickupItemWindow.isActiveAndEnabled)
        {
            promptMenu.OpenMenu(selectedItem);
        }
    }

    public void UseItem()
    {
		if (selectedItem != null)
		{
			selectedItem.UseItem();
		}

    }
}
