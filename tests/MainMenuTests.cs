/*
 * Drives the main menu scene through the host. Each test seeds XP, money, start count, music or
 * language in `before`, then clicks buttons or presses keys and reads the printed screen. The
 * statics that store the chosen mode and character are checked as well. The tests cover the XP and
 * money labels, the way into each mode, the order in which Escape closes panels, and how the
 * stored language affects the strings.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests
{
    [Fact]
    public void MenuShowsXpAndMoneyAndOpensThePanels()
    {
        Game game = new Game("main", () => { GameController.AddXP(250); PrefsHelper.SetMoney(1200); });
        string screen = game.Show();
        Assert.Contains("text Canvas/XP: XP: 250", screen);
        Assert.Contains("text Canvas/Money: 1200", screen);
        // The start panel stays hidden until Play is clicked.
        Assert.DoesNotContain("StartPanel/Career", screen);
        // With no music preference stored, no menu music is played.
        Assert.DoesNotContain("sound menu music", game.Output.ToString());

        Assert.Contains("button Canvas/StartPanel/Career", game.Run("click Play", "show"));
        Assert.DoesNotContain("StartPanel/Career", game.Run("key Escape", "show"));

        Assert.Contains("button Canvas/CharacterSelection/Abby", game.Run("click Play", "click FreeDrive", "show"));
        // Choosing a character loads vehicle_select and stores free ride with character id 1.
        Assert.Contains("scenes: vehicle_select", game.Run("click CharacterSelection/Abby", "wait 1", "show"));
        Assert.Equal(MainMenuController.GameMode.FREE_RIDE, MainMenuController.GAME_MODE);
        Assert.Equal(1, MainMenuController.SELECTED_CHARACTER_ID);
    }

    [Theory]
    [InlineData("Career", MainMenuController.GameMode.CAREER)]
    [InlineData("Multiplayer", MainMenuController.GameMode.MULTIPLAYER)]
    public void ModesGoToVehicleSelect(string button, MainMenuController.GameMode mode)
    {
        Game game = new Game();
        Assert.Contains("scenes: vehicle_select", game.Run("click Play", "click " + button, "wait 1", "show"));
        Assert.Equal(mode, MainMenuController.GAME_MODE);
    }

    [Fact]
    public void EscapeClosesPanelsInOrderThenExits()
    {
        // A start count of 2 makes this the third start, so the review panel is open as well;
        // music on makes the menu music play.
        Game game = new Game("main", () => { PrefsHelper.SetInt("game_start_count", 2); PrefsHelper.SetBool(PrefsHelper.PREFS_MUSIC, true); });
        Assert.Contains("sound menu music", game.Output.ToString());
        string screen = game.Run("click Play", "click FreeDrive", "click Settings", "show");
        Assert.Contains("SettingsPanel/Close", screen);
        Assert.Contains("ReviewPanel/Question/No", screen);
        // Escape closes the topmost panel first: settings, then the review, then the character
        // selection, which leaves the start panel open.
        Assert.DoesNotContain("SettingsPanel/Close", screen = game.Run("key Escape", "show"));
        Assert.DoesNotContain("ReviewPanel", screen = game.Run("key Escape", "show"));
        Assert.DoesNotContain("CharacterSelection/Abby", screen = game.Run("key Escape", "show"));
        Assert.Contains("StartPanel/Career", screen);
        Assert.DoesNotContain("StartPanel/Career", game.Run("key Escape", "show"));
        // With no panel left open, Escape quits.
        Assert.Contains("quit", game.Run("key Escape"));
    }

    [Fact]
    public void StoredLanguagePicksTheStringsAndAChangeRedrawsThem()
    {
        // The language is stored before the scene loads, so the first drawn strings are German.
        Game game = new Game("main", () => Localizator.SetLanguage(Localizator.Language.GER));
        Assert.Contains("text Canvas/Play/Text: SPIELEN", game.Show());
        // Switching to English redraws labels already on screen and those opened later, and the
        // choice is stored.
        string screen = game.Run("click Settings", "click ENG", "click SettingsPanel/Close", "click Play", "show");
        Assert.Contains("text Canvas/Play/Text: PLAY", screen);
        Assert.Contains("text Canvas/StartPanel/Career/Text: CAREER", screen);
        Assert.Equal(Localizator.Language.ENG, Localizator.GetLanguage());
    }
}
