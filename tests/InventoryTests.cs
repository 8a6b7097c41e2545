/*
 * Drives the inventory grid and the pickup window through input commands. It checks cell icons and
 * counts, what using an item does to the player, the door and the saved item prefs, how the grid
 * wraps, and the True or False answer the pickup window reports back.
 */
using UnityEngine;
using Xunit;

public class InventoryTests : Play
{
    [Fact]
    public void MedKitHealsOncePerPressUntilUsedUp()
    {
        // 60 damage leaves 40 hp, and each kit adds 30, giving 70 and then 100.
        var log = Run("LAB", "", "call Player GetDamage 60 0", "OpenInventory", "");
        Assert.Contains("text Cell0Count: 2", log);
        Assert.Contains("sprite Cell1Icon: KeyIcon", log);
        Assert.Contains("anim HPState state=1", log);
        Assert.True(On("Cell0Count") && !On("Cell1Count") && !On("Cell2Icon"));
        Assert.Contains("active PromptMenu on", Then("Action", ""));
        // With the menu open the grid keeps its cell, so Check uses the kit and not the key beside it.
        Then("Vertical=-1", "", "Vertical=1", "", "Horizontal=1", "", "Action", "");
        Assert.Equal(70, PlayerController.Instance.hp);
        Assert.True(Get<DoorObject>("KeyDoor").isLocked);
        // MedCount counts down from 0 as kits are used: -1 here and -2 after the second kit.
        Assert.Equal(-1, PlayerPrefs.GetInt("MedCount"));
        Assert.False(On("PromptMenu"));
        // After closing and reopening, cell 0 shows one kit left.
        Assert.Contains("text Cell0Count: 1", Then("OpenInventory", "", "OpenInventory", ""));
        // The cursor is back on cell 0, so the first Action opens the prompt and the second uses
        // the last kit.
        Then("Action", "", "Action", "");
        Assert.Equal(100, PlayerController.Instance.hp);
        Assert.Equal(-2, PlayerPrefs.GetInt("MedCount"));
        // With both kits gone, the key moves up into cell 0 and cell 1 is left empty.
        Assert.Contains("sprite Cell0Icon: KeyIcon", Then("OpenInventory", "", "OpenInventory", ""));
        Assert.False(On("Cell1Icon"));
        Then("BackBtn", "");
        Assert.False(On("InventoryWindow"));
    }

    [Fact]
    public void KeyUnlocksTheDoorForGood()
    {
        // Horizontal=1 moves to the key in cell 1, and the two Actions open the prompt and use the
        // key.
        var log = Run("LAB", "", "OpenInventory", "", "Horizontal=1", "", "Action", "", "Action", "");
        Assert.False(Get<DoorObject>("KeyDoor").isLocked);
        Assert.Contains("text HintText: Key used", log);
        Assert.Equal(1, PlayerPrefs.GetInt("KeyDoorOpened"));
        Assert.Equal(2, PlayerPrefs.GetInt("LabKey"));
        // The one item left is the medkit stack.
        Assert.Equal(1, Inventory.Instance.ItemsCount);
        // Prefs are kept across the reload, and the door comes back unlocked.
        Run("LAB", "");
        Assert.False(Get<DoorObject>("KeyDoor").isLocked);
    }

    [Fact]
    public void GridWrapsOnBothAxesAndEmptyCellsOpenNoMenu()
    {
        // The grid is 4 by 4, with cell = row * 4 + column. From (0, 0), Horizontal=-1 wraps to
        // column 3 (Cell3), and Vertical=1 wraps row 0 to row 3 (Cell15).
        var log = Run("LAB", "", "OpenInventory", "", "Horizontal=-1", "", "Vertical=1", "");
        Assert.Contains("sprite Cell3: CellSelected", log);
        Assert.Contains("sprite Cell15: CellSelected", log);
        Assert.Contains("sprite Cell6: CellSelected", Then("call Cell6 OnPointerEnter"));
        // A hover does not move the grid index: a diagonal push from (3, 3) gives (0, 2).
        Assert.Contains("sprite Cell8: CellSelected", Then("Horizontal=1 Vertical=1", ""));
        // Cell8 is empty, so Action opens no prompt.
        Then("Action", "");
        Assert.False(On("PromptMenu"));
    }

    [Fact]
    public void PickupPromptAnswersTheChosenEntry()
    {
        // Underscores in the text come out as spaces, and time runs at 0.001 while the window is
        // open.
        var log = Run("LAB", "", "call WindowsManager OpenInventoryWithItem MedKit some_text answer");
        Assert.Contains("sprite PickupIcon: MedKitIcon", log);
        Assert.Contains("text PickupText: some text", log);
        Assert.True(On("InventoryWindow") && On("PickupWindow"));
        Assert.Equal(0.001f, Time.timeScale);
        // The choice starts on the entry that answers True, so one step right picks False.
        log = Then("Horizontal=1", "", "Action", "");
        Assert.Contains("answer False", log);
        Assert.False(On("InventoryWindow") || On("PickupWindow"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void PickupChoiceWrapsAndBackAnswersNothing()
    {
        Run("LAB", "", "call WindowsManager OpenInventoryWithItem Key text answer");
        // Two steps left wrap back to the starting entry, which answers True.
        Assert.Contains("answer True", Then("Horizontal=-1", "", "Horizontal=-1", "", "Action", ""));
        Run("LAB", "", "call WindowsManager OpenInventoryWithItem Key text answer");
        // Back closes the window without a callback, and the later Action finds no window to
        // answer.
        Assert.DoesNotContain("answer", Then("BackBtn", "", "Action", ""));
        Assert.False(On("PickupWindow"));
        Assert.Equal(1, Time.timeScale);
    }
}
