/*
 * Asks the player to confirm a picked-up item while the inventory sits underneath. Init fills in
 * the icon and text, stores the callback, resets the highlight to the first button and nearly
 * freezes time. Update moves the highlight one button per horizontal push, with wraparound. Action
 * reports the choice to the callback, while Back closes without calling it. CloseWindow hides this
 * window and the inventory, drops the callback and restores normal time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InventoryPickupItemWindow : MonoBehaviour
{

    public Image itemImage;
    public Text descText;
    public List<InventorySelectButton> items;
    private Action<bool> onSuccess;
    private int selectedIndex;
    private InventorySelectButton currentSelectButton;
	private bool canMove = true;

    // Use this for initialization
    public void Init (BaseItem item, string desc, Action<bool> res)
    {
        itemImage.sprite = item.icon;
        descText.text = desc;
        onSuccess = res;
        if (currentSelectButton != null)
        {
            currentSelectButton.UnSelectButton();
        }
        selectedIndex = 0;
        currentSelectButton = items[0];
        currentSelectButton.SelectButton();
        // Time almost stops while the window is open, but Update still runs every frame, so input
        // keeps working; CloseWindow sets the scale back to 1.
        Time.timeScale = 0.001f;
    }
    public void CloseWindow()
    {
        gameObject.SetActive(false);
        InventoryWindow.Instance.CloseWindow();
        onSuccess = null;
        Time.timeScale = 1;
    }
	
	// Update is called once per frame
	void Update () {
        if (Input.GetButtonDown("BackBtn"))
        {
            CloseWindow();
            InventoryWindow.Instance.CloseWindow();
        } 
		
			// The canMove latch re-arms only when the axis is exactly 0, so holding the stick
			// moves the highlight one step per push, not one per frame.
			if (Input.GetAxis("Horizontal") == 0)
			{
				canMove = true;
			}
			else if (Input.GetAxis("Horizontal") != 0 && canMove)
			{
				canMove = false;
				Move();
			}
        if (Input.GetButtonDown("Action"))
        {
            if (onSuccess != null)
            {
                // Only the first button, index 0, counts as acceptance; any other selection
                // reports false.
                onSuccess(selectedIndex == 0);
            }
            CloseWindow();
        }

	}
		    void Move()
		    {
		        int directionX = 0;
		
		        if (Input.GetAxis("Horizontal") < 0)
		            directionX = -1;
		        else if (Input.GetAxis("Horizontal") > 0)
		            directionX = 1;
		
		
		
		          selectedIndex += directionX;
		
		        // Wraparound example with two buttons: index 1 plus 1 gives 2, which resets to 0;
		        // index 0 minus 1 gives -1, which becomes 1.
		        if (selectedIndex >= items.Count)
		        {
		            selectedIndex = 0;
		        }
		        else if (selectedIndex < 0)
		        {
		            selectedIndex = items.Count - 1;
		        }
				if (currentSelectButton != null)
				{
					currentSelectButton.UnSelectButton();
				}
				currentSelectButton = items[selectedIndex];
				currentSelectButton.SelectButton();
				
		    }
}
