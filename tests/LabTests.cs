/*
 * Checks the lab scene's interactive pieces through commands and the engine log. These are the
 * wire puzzle and the grate it opens; the dialog, text and hint windows and how they hold the
 * player; the saved switches; one-shot triggers; time-driven scene effects; and the animation test
 * keys. Several tests reload LAB within one test to show which state is read back from
 * PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class LabTests : Play
{
    [Fact]
    public void SolvedPuzzleOpensTheGrateAndStaysSolved()
    {
        // Turning Tile1 and then Tile3 completes the picture, but after Tile1 alone nothing is
        // correct yet.
        var log = Run("LAB", "", "call WirePuzzle OpenWindow null", "call Tile1 RotatePart");
        Assert.Contains("sound CommonSoundController: PressButton", log);
        Assert.Contains("sprite Tile1: Wire2", log);
        Assert.DoesNotContain("Correct", log);
        log = Then("call Tile3 RotatePart", "60");
        Assert.Contains("log Correct", log);
        Assert.Contains("sprite LED: LedGreen", log);
        Assert.Contains("sound CommonSoundController: OpenLocker", log);
        // The grate rises to (0, 3, 0), and GridOpened makes a reloaded lab start with it
        // inactive.
        Assert.Equal(new Vector3(0, 3, 0), Pos("Grate"));
        Assert.False(On("WirePuzzle"));
        Assert.Equal(1, PlayerPrefs.GetInt("GridOpened"));
        Assert.Contains("active Grate off", Run("LAB", ""));
    }

    [Fact]
    public void TileCodeWrapsAndAWrongPictureStaysShut()
    {
        // The solving turns of Tile1 and Tile3 plus one turn of Tile0 give a wrong picture, so the
        // grate stays at the origin.
        var log = Run("LAB", "", "call WirePuzzle OpenWindow null", "call Tile0 RotatePart", "call Tile1 RotatePart", "call Tile3 RotatePart", "20");
        // One turn leaves Tile0 at code 4, drawn with Wire4.
        Assert.Equal(4, Get<RotateWirePart>("Tile0").currentRotateCode);
        Assert.Contains("sprite Tile0: Wire4", log);
        Assert.DoesNotContain("Correct", log);
        Assert.Equal(Vector3.forward * 0, Pos("Grate"));
        // The hint also has its underscores shown as spaces, and the puzzle window is set to full
        // alpha.
        log = Then("call WirePuzzle ShowHint some_hint");
        Assert.Contains("alpha WirePuzzle 1", log);
        Assert.Contains("text PuzzleHint: some hint", log);
    }

    [Fact]
    public void DialogWindowHoldsThePlayerUntilClosed()
    {
        // While the dialog opened for NoteItem is up, the walk command leaves the player at z = 0.
        var log = Run("LAB", "", "call WindowsManager OpenDialogWindow NoteItem", "5 Vertical=1");
        Assert.Contains("text DialogText: The code of the grate is on the wall", log);
        Assert.True(WindowsManager.Instance.WindowisOpen && WindowsManager.Instance.IsAnyWindowOpen);
        Assert.Equal(0, Pos("Player").z);
        Then("call WindowsManager CloseWindow DialogWindow", "5 Vertical=1");
        Assert.False(WindowsManager.Instance.WindowisOpen || WindowsManager.Instance.IsAnyWindowOpen);
        Assert.True(Pos("Player").z > 0);
        Then("OpenInventory", "", "5 Vertical=1");
        Assert.True(WindowsManager.Instance.IsAnyWindowOpen);
        // The final z equals a single five-count walk, 2.2 * 5 / 30 ≈ 0.367, so the walk made with
        // the inventory open added nothing.
        Assert.Equal(2.2f * 5 / 30, Pos("Player").z, 3);
    }

    [Fact]
    public void KeyNamesTextWindowAndHints()
    {
        Run("LAB", "");
        // Sign and SignItem give the same text, one in the dialog window and one in the text
        // window.
        Assert.Contains("text DialogText: Laboratory: staff only", Then("call WindowsManager OpenDialogWindow Sign"));
        Then("call WindowsManager CloseWindow DialogWindow");
        Assert.Contains("text TextWindowText: Laboratory: staff only", Then("call WindowsManager OpenTextWindow SignItem"));
        Assert.True(On("TextWindow") && WindowsManager.Instance.IsAnyWindowOpen);
        Then("call WindowsManager CloseWindow TextWindow");
        // plain_hint shows in the hint panel instead, with underscores as spaces, and leaves both
        // window flags false.
        var log = Then("call WindowsManager OpenTextWindow plain_hint");
        Assert.Contains("text HintText: plain hint", log);
        Assert.True(On("HintPanel"));
        Assert.False(WindowsManager.Instance.WindowisOpen || WindowsManager.Instance.IsAnyWindowOpen);
        Then("call WindowsManager OpenTextWindow hint answer");
        // The answer callback fires when the hint panel closes.
        Assert.Contains("answer", Then("call HintPanelController Close"));
        Assert.False(On("HintPanel"));
        // Activating either of these objects is enough for IsAnyWindowOpen to report true.
        foreach (var window in new[] { "DeadWindow", "PauseWindow" })
        {
            Engine.Find(window).SetActive(true);
            Assert.True(WindowsManager.Instance.IsAnyWindowOpen);
            Engine.Find(window).SetActive(false);
        }
    }

    [Fact]
    public void SwitchesPowerTheirObjectsAndAreRestoredByTag()
    {
        Run("LAB", "");
        Assert.False(On("GeneratorLight") || On("ElevatorPower"));
        // Turning the generator on lights it and saves GeneratorSwitcher = 1, which the reload
        // reads back.
        Then("call Generator GeneratorController true");
        Assert.True(On("GeneratorLight"));
        Assert.Equal(1, PlayerPrefs.GetInt("GeneratorSwitcher"));
        Run("LAB", "");
        Assert.True(On("GeneratorLight") && !On("ElevatorPower"));
        // Each switch is restored on its own, so after the reload the elevator stays powered and
        // the generator stays dark.
        Then("call ElevatorSwitch ElevatorController true", "call Generator GeneratorController false");
        Run("LAB", "");
        Assert.True(!On("GeneratorLight") && On("ElevatorPower"));
    }

    [Fact]
    public void TriggersActOnTheFirstEntryOnly()
    {
        // Each trigger is entered twice, and the asserts demand exactly one animation line and one
        // sound line for each.
        var log = Run("LAB", "", "call CellDoor OnTriggerEnter", "call CellDoor OnTriggerEnter", "call SoundTrigger OnTriggerEnter", "call SoundTrigger OnTriggerEnter");
        Assert.Single(log.Split('\n'), l => l == "anim CellDoor play");
        Assert.Single(log.Split('\n'), l => l == "sound CellDoor: CellDoorOpen");
        Assert.Single(log.Split('\n'), l => l == "sound SoundTrigger: Creak");
    }

    [Fact]
    public void SceneEffectsFollowTimeAndTargets()
    {
        var log = Run("LAB", "", "10");
        var offset = Get<Renderer>("ScrollingTexture").material.mainTextureOffset;
        // The offset follows elapsed time at 0.9 per second of game time, with x moving forwards
        // and y backwards.
        Assert.Equal(Time.time * 0.9f, offset.x, 4);
        Assert.Equal(-Time.time * 0.9f, offset.y, 4);
        Assert.False(Get<MeshRenderer>("HiddenMesh").enabled);
        var look = Engine.Find("LookAtObject").transform;
        // Before the player moves, the object faces yaw 180.
        Assert.Equal(180f, look.eulerAngles.y, 1);
        Then("30 Horizontal=1 Vertical=1", "");
        var toCamera = Pos("MainCamera") - look.position;
        toCamera.Normalize();
        // After the move, its forward vector points at the camera.
        Assert.Equal(0f, Vector3.Distance(toCamera, look.forward), 3);
        var screen = Get<TestUI>("TestUI").camera.WorldToScreenPoint(Pos("UITarget"));
        var arrow = Engine.Find("TestUI").transform;
        var toTarget = new Vector3(screen.x - arrow.position.x, screen.y - arrow.position.y);
        toTarget.Normalize();
        // The arrow's up vector points from the arrow to the target's screen point, and the UILine
        // height matches the distance from its position to that point.
        Assert.Equal(0f, Vector3.Distance(toTarget, arrow.rotation * Vector3.up), 3);
        Assert.Equal(Vector3.Distance(Pos("UILine"), screen), Get<RectTransform>("UILine").sizeDelta.y, 2);
        Assert.Contains("log test", Then("call Test Test1"));
    }

    [Fact]
    public void AnimationTestKeysOverrideEachOther()
    {
        Run("LAB", "");
        // O takes over from W and S: W gives 1, W with LeftShift 2, S -1, O 3, O with W 4, O with
        // S -4, and no key 0.
        foreach (var (keys, cond) in new[] { ("W", 1), ("W LeftShift", 2), ("S", -1), ("O", 3), ("O W", 4), ("O S", -4), ("", 0) })
            Assert.Contains($"anim AnimTest cond={cond}", Then(keys));
    }
}
