// The "vehicle_select", "map_select" and "level_select" scenes.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Number of level plates built in the level_select scene; plates are named from 1, so this
    /// gives Plate1 to Plate8.
    /// </summary>
    public const int LevelPlates = 8;

    static void VehicleSelectScene()
    {
        Transform canvas = Ui.Obj("Canvas").transform;
        Services(canvas);
        // The SoundEffects object gets its own AudioSource and a clip named "cash in" as its
        // purchase sound.
        SoundEffects sfx = Ui.Add<SoundEffects>("SoundEffects");
        sfx.gameObject.AddComponent<AudioSource>();
        sfx.cashIn = new AudioClip("cash in");

        UnlockableItemsRotator rotator = Ui.Add<UnlockableItemsRotator>("Vehicles");
        for (int i = 0; i < VehicleCount; i++)
        {
            // Only the first vehicle object starts active and unlocked, and all the others start
            // inactive and locked. Cost grows by 2000 per index, so vehicle 0 is free and vehicle
            // 3 costs 6000.
            UnlockableItem item = Ui.Add<UnlockableItem>("Vehicle" + i, rotator.transform, i == 0);
            item.id = "vehicle_" + i;
            item.cost = i * 2000;
            item.isUnlocked = i == 0;
        }
        Ui.Add<VehicleSelection>("VehicleSelection");

        // The menu is wired by hand to the rotator and to its labels and buttons. Buy calls the
        // menu's purchase handler, and Next gets no click listener here.
        VehicleSelectMenu menu = Ui.Add<VehicleSelectMenu>("VehicleSelectMenu", canvas);
        menu.rotator = rotator;
        menu.lblMoney = Ui.Label(canvas, "Money");
        menu.panelCost = Ui.Obj("CostPanel", canvas);
        menu.lblCost = Ui.Label(menu.panelCost.transform, "Cost");
        menu.btnBuy = Ui.Button(canvas, "Buy", menu.OnPurchaseClicked).gameObject;
        menu.btnNext = Ui.Button(canvas, "Next").gameObject;
        // The previous and next vehicle buttons call the rotator directly, not the menu.
        Ui.Button(canvas, "NextVehicle", rotator.OnNextItemClicked);
        Ui.Button(canvas, "PreviousVehicle", rotator.OnPreviousItemClicked);
        Ui.Button(canvas, "Back", menu.OnPreviousClicked);

        UpgradesController upgrades = Ui.Add<UpgradesController>("Upgrades");
        upgrades.rotator = rotator;
        upgrades.upgradePanel = Ui.Obj("UpgradePanel", canvas);
        // One UpgradeItem per value of UpgradeItem.Upgrade. Each has a Level scrollbar holding a
        // Name label and an Upgrade button holding a Text label, all under the shared upgrade
        // panel.
        foreach (UpgradeItem.Upgrade type in System.Enum.GetValues(typeof(UpgradeItem.Upgrade)))
        {
            UpgradeItem item = Ui.Add<UpgradeItem>(type.ToString(), upgrades.upgradePanel.transform);
            item.type = type;
            Ui.Label(Ui.Add<Scrollbar>("Level", item.transform).transform, "Name");
            Ui.Label(Ui.Button(item.transform, "Upgrade").transform, "Text");
        }

        // The settings panel starts hidden. Its two toggles share one ToggleGroup, so turning one
        // on turns the other off, and toggle i gets option value i, that is 0 and 1.
        menu.panelSettings = Ui.Obj("SettingsPanel", canvas, false);
        UISteeringOption steering = menu.panelSettings.AddComponent<UISteeringOption>();
        ToggleGroup group = menu.panelSettings.AddComponent<ToggleGroup>();
        steering.toggles = new UISteeringOption.OptionToggle[2];
        for (int i = 0; i < steering.toggles.Length; i++)
        {
            steering.toggles[i].option = (UISteeringOption.Option)i;
            steering.toggles[i].toggle = Ui.Toggle(menu.panelSettings.transform, steering.toggles[i].option.ToString());
            steering.toggles[i].toggle.group = group;
        }
        // Listeners run in the order they were added, so Close saves the steering choice before
        // the menu handles the panel closing.
        Button close = Ui.Button(menu.panelSettings.transform, "Close", steering.Save);
        close.onClick.AddListener(menu.OnSettingsClosed);

        // The sign-in controller gets a panel with SignIn and Close buttons, left unwired here for
        // the controller to handle.
        MPSignInController signIn = Ui.Add<MPSignInController>("MPSignIn", canvas);
        signIn.panelSignIn = Ui.Obj("SignInPanel", canvas);
        signIn.btnSignIn = Ui.Button(signIn.panelSignIn.transform, "SignIn");
        signIn.btnClose = Ui.Button(signIn.panelSignIn.transform, "Close");

        // Shop has to build the Purchaser object under the canvas before the Find below, which
        // looks it up by name.
        Shop(canvas);
        Purchaser purchaser = canvas.Find("Purchaser").GetComponent<Purchaser>();
        UnlockVehiclesController unlock = purchaser.gameObject.AddComponent<UnlockVehiclesController>();
        // The unlock button buys the "unlock_all_vehicles" product through that same Purchaser.
        unlock.unlockButton = Ui.Button(canvas, "UnlockVehicles", () => purchaser.Buy("unlock_all_vehicles"));
    }

    static void MapSelectScene()
    {
        Transform canvas = Ui.Obj("Canvas").transform;
        Services(canvas);
        MapSelector selector = Ui.Add<MapSelector>("MapSelector", canvas);
        string[] maps = { "City", "Country", "Highway" };
        selector.locks = new GameObject[maps.Length];
        for (int i = 0; i < maps.Length; i++)
        {
            // A copy per iteration, so each button's lambda keeps its own map index instead of the
            // loop variable's final value.
            int map = i;
            // locks[i] is the "LOCKED" label inside map button i, kept so the selector can reach
            // each map's lock.
            selector.locks[i] = Ui.Label(Ui.Button(canvas, maps[i], () => selector.OnMapClicked(map)).transform, "Lock", "LOCKED").gameObject;
        }
        Ui.Button(canvas, "Back", selector.OnBackClicked);
    }

    static void LevelSelectScene()
    {
        Transform canvas = Ui.Obj("Canvas").transform;
        Services(canvas);
        LevelSelector selector = Ui.Add<LevelSelector>("LevelSelector", canvas);
        selector.levelPlatesHolder = Ui.Obj("Plates", canvas).transform;
        for (int i = 0; i < LevelPlates; i++)
        {
            // Each plate is a button named Plate1 to Plate8. It holds a LevelPlate, Level and Time
            // labels, three Star images and the LOCKED, CHOSEN, PASSED and FINAL state labels.
            Transform plate = Ui.Button(selector.levelPlatesHolder, "Plate" + (i + 1)).transform;
            plate.gameObject.AddComponent<LevelPlate>();
            Ui.Label(plate, "Level");
            Ui.Label(plate, "Time");
            for (int s = 1; s <= 3; s++)
            {
                Ui.Image(plate, "Star" + s);
            }
            Ui.Label(plate, "disabled", "LOCKED");
            Ui.Label(plate, "Highlight", "CHOSEN");
            Ui.Label(plate, "check", "PASSED");
            Ui.Label(plate, "final", "FINAL");
        }
        // The set buttons page through the plates, and Play and Back go to the selector's
        // handlers.
        Ui.Button(canvas, "Previous", selector.OnPreviusSetClicked);
        Ui.Button(canvas, "Next", selector.OnNextSetClicked);
        Ui.Button(canvas, "Play", selector.OnPlayClicked);
        Ui.Button(canvas, "Back", selector.OnBackClicked);
    }
}
