/*
 * Drives the vehicle, map and level selection screens. Each test seeds XP, money, mode or level
 * prefs in `before`, then clicks through and reads the printed costs, locks and labels, plus the
 * scene loaded next and the statics that hold each choice. Costs traced here: a 4000 vehicle takes
 * 4000 of the money, and SPEED upgrades cost 2000, 3000, 4000 and 5000 in turn, so the bar is full
 * after four.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuSelectTests
{
    [Fact]
    public void VehicleSelectUnlocksUpgradesAndSavesSteering()
    {
        Game game = new Game("vehicle_select", () => { GameController.AddXP(2500); PrefsHelper.SetMoney(9000); });
        // Two steps forward reach vehicle index 2, which needs 4000 XP against the 2500 held.
        Assert.Contains("text Canvas/CostPanel/Cost: XP 4000", game.Run("click NextVehicle", "click NextVehicle", "show"));
        Assert.Contains("Item unlocked!", game.Run("click Buy", "show"));
        // Buying takes 4000 of the money: 9000 - 4000 = 5000.
        Assert.Equal(5000, PrefsHelper.GetMoney());
        string screen = game.Run("click POWER/Upgrade", "show");
        Assert.Contains("sound cash in", screen);
        // The first POWER upgrade costs 2000 (5000 → 3000), and the next one is priced at 3000.
        Assert.Contains("text Canvas/Money: 3000", screen);
        Assert.Contains("text Canvas/UpgradePanel/POWER/Upgrade/Text: $3000", screen);

        // Next opens the steering settings, with tilting on by default.
        Assert.Contains("toggle Canvas/SettingsPanel/TILTING on", game.Run("click Next", "show"));
        Assert.Contains("scenes: map_select", game.Run("toggle ARROWS on", "click SettingsPanel/Close", "wait 1", "show"));
        Assert.Equal(UISteeringOption.Option.ARROWS, UISteeringOption.Load());
        // The arrows choice is stored, and the bought vehicle stays selected.
        Assert.Equal(2, VehicleSelection.SELECTED_VEHICLE_INDEX);
    }

    [Fact]
    public void VehiclesLockByXpAndUpgradesCostPerLevelUpTo5()
    {
        Game game = new Game("vehicle_select", () => { GameController.AddXP(2500); PrefsHelper.SetMoney(3000); });
        // With 2500 XP vehicle 1 is open and Next is shown; the newline makes sure the line is
        // exactly that button.
        Assert.Contains("button Canvas/Next\n", game.Run("click NextVehicle", "show"));
        // Two steps back from vehicle 1 land on the 4000 XP vehicle, which 3000 money can't buy,
        // so it stays locked with no upgrades shown.
        string screen = game.Run("click PreviousVehicle", "click PreviousVehicle", "click Buy", "show");
        Assert.Contains("text Canvas/CostPanel/Cost: XP 4000", screen);
        Assert.Contains("PLAY SOME MORE", screen);
        Assert.DoesNotContain("UpgradePanel", screen);

        // The money is set while the scene runs, and the clicks that follow read the new value.
        PrefsHelper.SetMoney(15000);
        // Four SPEED upgrades cost 2000 + 3000 + 4000 + 5000 = 14000, leaving 15000 - 14000 =
        // 1000.
        game.Run("click NextVehicle", "click SPEED/Upgrade", "click SPEED/Upgrade", "click SPEED/Upgrade", "click SPEED/Upgrade");
        Assert.DoesNotContain("SPEED/Upgrade", game.Show());
        Assert.Equal(1000, PrefsHelper.GetMoney());
        // After four upgrades the SPEED bar is full (size 1) and its button is gone.
        Assert.Equal(1f, System.Array.Find(Object.FindObjectsOfType<UpgradeItem>(), u => u.type == UpgradeItem.Upgrade.SPEED).level.size);
        // The first BRAKE upgrade costs 2000, more than the 1000 left.
        Assert.Contains("No money for upgrade!", game.Run("click BRAKE/Upgrade", "show"));
    }

    [Fact]
    public void VehicleSelectSignsInOnlineAndLeadsOn()
    {
        Game game = new Game("vehicle_select", () => MainMenuController.GAME_MODE = MainMenuController.GameMode.MULTIPLAYER);
        // In multiplayer, signing in closes the sign-in panel.
        Assert.DoesNotContain("SignInPanel", game.Run("click SignIn", "wait 1", "show"));
        // Once an invitation is accepted, leaving the settings goes straight to the lobby.
        MainMenuController.INVITATION_ACCEPTED = true;
        Assert.Contains("scenes: mp_lobby", game.Run("click Next", "click SettingsPanel/Close", "wait 1", "show"));

        // Outside multiplayer no sign-in panel is shown, and Back returns to the main scene.
        game = new Game("vehicle_select");
        Assert.DoesNotContain("SignInPanel", game.Show());
        Assert.Contains("scenes: main", game.Run("click Back", "wait 1", "show"));
    }

    [Fact]
    public void MapSelectRefusesClosedMapsAndLeadsToLevelSelect()
    {
        Game game = new Game("map_select");
        string screen = game.Show();
        // With fresh data only City is open.
        Assert.Contains("text Canvas/Country/Lock: LOCKED", screen);
        Assert.Contains("text Canvas/Highway/Lock: LOCKED", screen);
        Assert.DoesNotContain("City/Lock", screen);
        Assert.Contains("LEVEL LOCKED", game.Run("click Country", "show"));
        Assert.Contains("scenes: level_select", game.Run("click City", "wait 1", "show"));
    }

    [Theory]
    [InlineData(MainMenuController.GameMode.FREE_RIDE, "scenes: game")]
    [InlineData(MainMenuController.GameMode.MULTIPLAYER, "scenes: mp_lobby")]
    public void MapsOpenByTheLastLevelBeforeOrPurchaseAndLeadOnByMode(MainMenuController.GameMode mode, string scene)
    {
        // Passing level 19 opens Country (map 1) but not Highway; the mode decides which scene
        // comes next.
        Game game = new Game("map_select", () => { MainMenuController.GAME_MODE = mode; PrefsHelper.SetBool("level_passed_19", true); });
        string screen = game.Show();
        Assert.DoesNotContain("Country/Lock", screen);
        Assert.Contains("Highway/Lock", screen);
        Assert.Contains(scene, game.Run("click Country", "wait 1", "show"));
        Assert.Equal(1, MapSelector.SELECTED_MAP);

        // The shop unlock opens every map.
        game = new Game("map_select", () => UnlockMapShopItem.UnlockMaps());
        Assert.DoesNotContain("Lock", game.Show());
        Assert.Contains("scenes: vehicle_select", game.Run("click Back", "wait 1", "show"));
    }

    [Fact]
    public void LevelSelectShowsPlatesAndPlaysAChosenLevel()
    {
        // Level 0 is passed with 2 stars and level 1 is unlocked, so plates 1 and 2 are open and
        // plate 3 is locked.
        Game game = new Game("level_select", () => { PrefsHelper.SetInt("level_stars_0", 2); PrefsHelper.SetBool("level_passed_0", true); PrefsHelper.SetBool("level_1", true); });
        string screen = game.Show();
        Assert.Contains("text Canvas/Plates/Plate1/check: PASSED", screen);
        Assert.DoesNotContain("Plate2/disabled", screen);
        Assert.Contains("text Canvas/Plates/Plate3/disabled: LOCKED", screen);
        Color gold = new Color(1f, 0.843f, 0f);
        // The two earned stars are gold and the third white, matching level_stars_0 = 2.
        Assert.Equal(new[] { gold, gold, Color.white }, System.Array.ConvertAll(new[] { "Star1", "Star2", "Star3" }, s => GameObject.Find(s).GetComponent<Image>().color));

        Assert.Contains("LEVEL LOCKED", game.Run("click Plate3", "show"));
        Assert.Contains("text Canvas/Plates/Plate2/Highlight: CHOSEN", game.Run("click Plate2", "show"));
        Assert.Contains("text Canvas/Loading/Text: LOADING...", game.Run("click Play", "show"));
        // Plate 2 is level index 1, so the city scenes load with L1.
        Assert.Contains("scenes: game, city, L1", game.Run("wait 1", "show"));
    }

    [Fact]
    public void LevelSelectPagesRefusesPlayWithoutAChoiceAndHasDebugKeys()
    {
        // Index -1 clears any earlier level choice.
        Game game = new Game("level_select", () => LevelSelector.SELECTED_LEVEL_INDEX = -1);
        string screen = game.Run("click Next", "click Next", "click Next", "show");
        Assert.Contains("text Canvas/Plates/Plate1/Level: 17", screen);
        Assert.Contains("text Canvas/Plates/Plate4/final: FINAL", screen);
        // Three steps back return to the first page, starting at level 1; the newline rules out
        // 17.
        Assert.Contains("text Canvas/Plates/Plate1/Level: 1\n", game.Run("click Previous", "click Previous", "click Previous", "show"));
        // Play without a chosen level is refused.
        Assert.Contains("SELECT LEVEL", game.Run("click Play", "show"));

        game.Run("key X");
        // Key X sets XP to 1000 and key D sets it back to 0.
        Assert.Equal(1000, GameController.GetXP());
        game.Run("key D");
        Assert.Equal(0, GameController.GetXP());
        Assert.Contains("scenes: map_select", game.Run("click Back", "wait 1", "show"));
    }
}
