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
        Assert.DoesNotContain("StartPanel/Career", screen);

        Assert.Contains("button Canvas/StartPanel/Career", game.Run("click Play", "show"));
        Assert.DoesNotContain("StartPanel/Career", game.Run("key Escape", "show"));

        Assert.Contains("button Canvas/CharacterSelection/Abby", game.Run("click Play", "click FreeDrive", "show"));
        game.Run("click CharacterSelection/Abby");
        Assert.Equal(MainMenuController.GameMode.FREE_RIDE, MainMenuController.GAME_MODE);
        Assert.Equal(1, MainMenuController.SELECTED_CHARACTER_ID);
    }

    [Fact]
    public void EscapeClosesSettingsThenExits()
    {
        Game game = new Game();
        Assert.Contains("SettingsPanel/Close", game.Run("click Settings", "show"));
        Assert.DoesNotContain("SettingsPanel/Close", game.Run("key Escape", "show"));
        Assert.Contains("quit", game.Run("key Escape"));
    }
}
