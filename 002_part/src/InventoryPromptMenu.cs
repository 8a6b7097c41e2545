/*
 * Context menu that opens beside an inventory slot. OpenMenu stores the slot, places itself 420
 * units left of the slot and 13 up in local coordinates, resets the highlight to the first entry
 * and activates. While the menu is active, Update steps the highlight with the vertical stick,
 * runs the highlighted entry's Execute on Action and hides the menu on Back. Entries can also take
 * the highlight by pointer through SetSelectedItem. InventoryWindow ignores its own stick and
 * Action input while this menu is active.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InventoryPromptMenu : MonoBehaviour
{

    public static InventoryPromptMenu Instance;
	public List<InventoryPromptMenuItem> items;
    private InventoryWindowItem currentItem;
    private InventoryPromptMenuItem currentPromptItem;
    private int selectedItemIndex;
	private bool canMove = true;

	void Start () {
	    // Instance is set only when Start runs, which happens on the object's first active frame,
	    // so calls through Instance before then find null.
	    Instance = this;
	}

    public void OpenMenu(InventoryWindowItem item)
    {
        currentItem = item;
        transform.localPosition = new Vector3(item.transform.localPosition.x - 420, item.transform.localPosition.y + 13);
        if (currentPromptItem != null)
        {
            currentPromptItem.SetUnselected();
        }
        selectedItemIndex = 0;
        currentPromptItem = items[0];
        currentPromptItem.SetSelected();
        gameObject.SetActive(true);
    }
    public void Update()
    {
        // Movement re-arms only when both axes are at rest, but only the vertical axis moves the
        // highlight.
        if (Input.GetAxis("Horizontal") == 0 && Input.GetAxis("Vertical") == 0)
        {
            canMove = true;
        }
        else if (Input.GetAxis("Vertical") != 0 && canMove)
        {
            canMove = false;
            Move();
        }

        if (Input.GetButtonDown("Action"))
        {
            currentPromptItem.Execute();
        }
        if (Input.GetButtonDown("BackBtn"))
        {
            gameObject.SetActive(false);
        }
    }

    private void Move()
    {
        int directionY = 0;

        if (Input.GetAxis("Vertical") < 0)
            directionY = -1;
        else if (Input.GetAxis("Vertical") > 0)
            directionY = 1;



        // The axis value is subtracted so that pushing up, a positive value, moves to a lower
        // index. For example, index 0 pushed up becomes -1 and wraps to the last entry.
        selectedItemIndex -= directionY;

        if (selectedItemIndex < 0)
        {
            selectedItemIndex = items.Count - 1;
        }
        else if (selectedItemIndex >= items.Count)
        {
            selectedItemIndex =0;
        }
        if (currentPromptItem != null)
        {
            currentPromptItem.SetUnselected();
        }
        currentPromptItem = items[selectedItemIndex];
        currentPromptItem.SetSelected();
    }
    public void SetSelectedItem(InventoryPromptMenuItem item)
    {
        if (currentPromptItem != null)
        {
            currentPromptItem.SetUnselected();
        }
        currentPromptItem = item;
        currentPromptItem.SetSelected();
        // Storing the index keeps stick navigation continuing from the entry the pointer chose.
        selectedItemIndex = items.IndexOf(item);
    }

    public void CloseMenu()
    {
        gameObject.SetActive(false);
    }
}
