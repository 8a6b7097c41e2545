/*
 * Central access point, reached through Instance, for opening and checking the game's windows.
 * Update toggles the inventory on the OpenInventory button and calls Init each time it opens, so
 * slots match the current Inventory. Dialog and text windows open through casts to DialogWindow
 * and TextWindow and set WindowisOpen, which CloseWindow clears. Plain strings go to
 * HintPanelController instead. The dead window is filled with localized text, and the pause window
 * toggles.
 */
using System;
using SmartLocalization;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class WindowsManager : MonoBehaviour
{

    public BaseWindow dialogWindow;
    public BaseWindow textWindow;
    public InventoryWindow inventoryWindow;
    public InventoryPickupItemWindow pickupItemWindow;
    public GameObject deadWindow;
	public GameObject pauseWindow;
    public Text deadText;
    public Text deadBtnText;
    public bool IsInventoryOpen { get { return inventoryWindow.gameObject.activeSelf; } }
    /// <summary>
    /// Reads each window's activeSelf directly, not WindowisOpen, and leaves out the hint panel.
    /// </summary>
    public bool IsAnyWindowOpen { get { return dialogWindow.gameObject.activeSelf||textWindow.gameObject.activeSelf||inventoryWindow.gameObject.activeSelf
    || pickupItemWindow.gameObject.activeSelf || deadWindow.activeSelf||pauseWindow.activeSelf; } }
    public static WindowsManager Instance;
    public bool WindowisOpen = false;

    // Use this for initialization
    void Start ()
	{
	    Instance = this;
	}
	
	// Update is called once per frame
	public void Update () {
	    if (CrossPlatformInputManager.GetButtonDown("OpenInventory"))
	    {
	        if (inventoryWindow.gameObject.activeSelf)
	        {
	            inventoryWindow.gameObject.SetActive(false);
	        }
	        else
	        {
	            inventoryWindow.gameObject.SetActive(true);
                inventoryWindow.Init();
	        }
	    }
	}
    public void OpenInventoryWithItem(BaseItem item, string desc, Action<bool> res)
    {
        // The inventory is filled first and the pickup window then activated on top of it; while
        // the pickup window is active, InventoryWindow ignores its own input.
        inventoryWindow.gameObject.SetActive(true);
        inventoryWindow.Init();
        pickupItemWindow.gameObject.SetActive(true);
        pickupItemWindow.Init(item, desc, res);
    }

    public void OpenDialogWindow(DialogItem item)
    {
        ((DialogWindow)dialogWindow).OpenWindow(item);
        // Only the dialog and text windows opened with a DialogItem or item name, plus
        // CloseWindow, touch this flag; the hint overloads below leave it unchanged.
        WindowisOpen = true;

    }
    public void OpenDialogWindow(string itemName)
    {
        ((DialogWindow)dialogWindow).OpenWindow(itemName);
        WindowisOpen = true;
    }

    public void OpenTextWindow(DialogItem item)
    {
        ((TextWindow)textWindow).OpenWindow(item);
        WindowisOpen = true;
    }
    public void OpenTextWindow(string text)
    {
        HintPanelController.Instance.ShowHint(text);
    }
    public void OpenTextWindow(string text, Action closed)
    {
        HintPanelController.Instance.ShowHint(text, closed);
    }

    public void CloseWindow(BaseWindow window)
    {
        window.Close();
        WindowisOpen = false;
    }

    public void OpenDeadWindow()
    {
         // Texts are looked up under the keys "Dead" and "Exit" each time, so they follow the
         // current language.
         deadText.text = LanguageManager.Instance.GetTextValue("Dead");
         deadBtnText.text = LanguageManager.Instance.GetTextValue("Exit");
        deadWindow.SetActive(true);
    }
    public void OpenPauseWindow()
    {
        // The same call both opens and closes the pause window.
        pauseWindow.SetActive(!pauseWindow.activeSelf);
    }
}
