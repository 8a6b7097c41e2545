/*
 * Drives the main menu through input and direct calls. It checks the localized labels, the
 * Continue state on first and later launches, selection wrapping, which prefs a new game wipes,
 * and German labels taken from the system UI culture.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void MainMenuShowsLabelsAndOpensControls()
    {
        // One Vertical=-1 press selects the Controls entry, and Action swaps the menu window for
        // the controls window.
        var log = Run("Menu", "20", "Vertical=-1", "", "Action");
        Assert.Contains("text NewGameLabel: New game", log);
        Assert.Contains("text ContinueLabel: Continue", log);
        Assert.Contains("text ExitLabel: Exit", log);
        Assert.Contains("text ControlsLabel: Controls", log);
        Assert.Contains("fade BlackScreen 0", log);
        // Fresh prefs count as a first launch, so Continue is not interactable.
        Assert.Contains("button ContinueButton interactable False", log);
        Assert.Contains("color ControlsItem: 255 255 225 1", log);
        Assert.True(On("ControlsWindow"));
        Assert.False(On("MenuWindow"));
        log = Then("call MenuWindow ComicsLoad", "call MenuWindow ApplicationQuit");
        // Loading the comics and quitting log exactly these three lines.
        Assert.Equal("active ComicsZone on\nactive AmbientObjects off\nquit\n", log.Replace("\r", ""));
    }

    [Fact]
    public void SelectionWrapsAtBothEnds()
    {
        // One step up wraps round to the entry that quits.
        Assert.EndsWith("quit\n", Run("Menu", "", "Vertical=1", "", "Action").Replace("\r", ""));
        // Three steps down land on an entry that loads LAB, chosen here with Return.
        var log = Run("Menu", "", "Vertical=-1", "", "Vertical=-1", "", "Vertical=-1", "", "Return", "");
        Assert.Contains("scene LAB", log);
    }

    [Fact]
    public void ContinueIsWhiteOnlyAfterAFirstLaunch()
    {
        // Entering LAB sets NotFirstLaunch, after which the menu draws Continue in white and logs
        // no interactable change.
        Run("LAB", "");
        Assert.Equal(1, PlayerPrefs.GetInt("NotFirstLaunch"));
        var log = Run("Menu", "");
        Assert.Contains("color ContinueLabel: 1 1 1 1", log);
        Assert.DoesNotContain("interactable", log);
    }

    [Fact]
    public void NewGameWipesPrefsButKeepsBigCyringeBought()
    {
        PlayerPrefs.SetInt("BigCyringeBought", 1);
        PlayerPrefs.SetInt("HP", 40);
        // ApplicationLoad false keeps the saved prefs, while true shows the loading window and
        // clears them all except BigCyringeBought.
        Assert.Contains("scene LAB", Run("Menu", "", "call MenuWindow ApplicationLoad false"));
        Assert.Equal(40, PlayerPrefs.GetInt("HP"));
        var log = Run("Menu", "", "call MenuWindow ApplicationLoad true");
        Assert.Contains("active LoadingWindow on", log);
        Assert.Contains("scene LAB", log);
        Assert.Equal(0, PlayerPrefs.GetInt("HP"));
        Assert.Equal(1, PlayerPrefs.GetInt("BigCyringeBought"));
    }

    [Fact]
    public void GermanSystemLanguageGivesGermanLabels()
    {
        // The base constructor resets the culture to invariant before the next test.
        CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
        var log = Run("Menu", "");
        Assert.Contains("text NewGameLabel: Neues Spiel", log);
        Assert.Contains("text ExitLabel: Beenden", log);
    }
}
