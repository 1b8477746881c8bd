/*
 * Free-ride tests: each builds a map with character 1 through the host. The tests walk on foot,
 * turn the camera, get in and out of the car, and follow the fuel level and the gas can. Steps and
 * asserts depend on order: each wait advances the same running game, so every check reads the
 * state that the steps before it left.
 */
using UnityEngine;
using Xunit;

public class FreeDriveTests
{
    /// <summary>
    /// Sets free-ride mode, the given map and character 1, which spawns as "Abby(Clone)", before
    /// the "game" scene builds.
    /// </summary>
    static Game FreeDrive(int map)
    {
        return new Game("game", () =>
        {
            MainMenuController.GAME_MODE = MainMenuController.GameMode.FREE_RIDE;
            MapSelector.SELECTED_MAP = map;
            MainMenuController.SELECTED_CHARACTER_ID = 1;
        });
    }

    [Fact]
    public void WalkLookAroundGetInDriveAndRefuel()
    {
        Game game = FreeDrive(0);
        // Free ride loads the "empty" layout and shows an exit button, with no speed-limit sign.
        // The car carries no speed-limit, intersection or overtake detector.
        string screen = game.Run("wait 1", "click Go", "show");
        Assert.Contains("scenes: game, city, empty", screen);
        Assert.Contains("button Canvas/ExitVehicle", screen);
        Assert.DoesNotContain("SpeedLimitSign", screen);
        Assert.True(GameObject.Find("MinimapCamera").GetComponent<Camera>().orthographic);
        RCC_CarControllerV3 car = Game.Find<RCC_CarControllerV3>();
        Assert.Null(car.GetComponent<SpeedLimitDetector>());
        Assert.Null(car.GetComponent<IntersectionDetector>());
        Assert.Null(car.GetComponent<OvertakeChecker>());

        Assert.Contains("button TPSCanvas/EnterVehicle", game.Run("click ExitVehicle", "show"));
        PlayerMove abby = Game.Find<PlayerMove>();
        Assert.Equal("Abby(Clone)", abby.name);
        Assert.False(GasCanController.Instance.gascan.gameObject.activeSelf);
        Transform camera = Game.Find<SmoothCamera>().transform;
        // The camera's forward is flattened onto the ground, so the walking-direction check
        // ignores the camera's pitch.
        Vector3 start = abby.transform.position, look = new Vector3(camera.forward.x, 0, camera.forward.z);
        // One second of full forward stick, then half a second to settle, must move her 2 to 4
        // units. The path must lie within 5° of where the camera looks, and the enter button must
        // be gone.
        screen = game.Run("joystick LeftJoystick 0 1", "wait 1", "joystick LeftJoystick 0 0", "wait 0.5", "show");
        Vector3 walked = abby.transform.position - start;
        Assert.InRange(walked.magnitude, 2f, 4f);
        Assert.InRange(Vector3.Angle(walked, look), 0f, 5f);
        Assert.DoesNotContain("EnterVehicle", screen);
        PlayerIndicator indicator = Game.Find<PlayerIndicator>();
        Assert.Equal(new Vector3(abby.transform.position.x, 150, abby.transform.position.z), indicator.transform.position);

        // Walking back for the same time brings her near the car again, so the enter button
        // returns.
        Assert.Contains("button TPSCanvas/EnterVehicle", game.Run("joystick LeftJoystick 0 -1", "wait 1", "joystick LeftJoystick 0 0", "wait 0.5", "show"));
        float yaw = camera.eulerAngles.y;
        // A 600-pixel horizontal drag turns the camera 30°; the % 360 keeps the expected value in
        // eulerAngles' 0–360 range.
        game.Run("press Touchpad", "joystick Touchpad 600 0", "wait 0.1", "release Touchpad");
        Assert.Equal((yaw + 30) % 360, camera.eulerAngles.y, 1f);

        Assert.Contains("button Canvas/ExitVehicle", game.Run("click EnterVehicle", "show"));
        game.Run("press AutoTransmission/Throttle", "wait 2", "release AutoTransmission/Throttle");
        // Two seconds of throttle on map 0 must burn between 1.35 and 1.8 fuel, that is 0.9 × 1.5
        // to 0.9 × 2.
        Assert.InRange(100 - FuelController.Instance._fuel, 0.9f * 1.5f, 0.9f * 2f);
        game.Run("wait 1", "press AutoTransmission/Brake", "wait 1", "release AutoTransmission/Brake", "wait 1");
        // After the stop the tank reads 100 to 100.2, and the POI marker hangs at height 150 over
        // FuelStation.
        Assert.InRange(FuelController.Instance._fuel, 100f, 100.2f);
        Transform station = GameObject.Find("FuelStation").transform;
        Assert.Equal(new Vector3(station.position.x, 150, station.position.z), Game.Find<POI>().transform.position);
    }

    [Fact]
    public void FuelBurnsSlowerOnTheHighwayRefillsAtAStationAndStopsTheCarWhenEmpty()
    {
        Game game = FreeDrive(2);
        game.Run("wait 1", "click Go", "press AutoTransmission/Throttle", "wait 2", "release AutoTransmission/Throttle");
        FuelController fuel = FuelController.Instance;
        // Map 2 burns less for the same two seconds: 0.6 to 0.8, that is 0.4 × 1.5 to 0.4 × 2.
        Assert.InRange(100 - fuel._fuel, 0.4f * 1.5f, 0.4f * 2f);
        fuel._fuel = 50;
        game.Run("wait 1", "press AutoTransmission/Brake", "wait 1", "release AutoTransmission/Brake");
        float before = fuel._fuel;
        game.Run("wait 2");
        // Standing still adds 8 per second, so 50 becomes about 66 after 2 s, within 0.2.
        Assert.Equal(before + 8 * 2, fuel._fuel, 0.2f);
        // Six more seconds would pass 100, but the tank must stop between 100 and 100.2.
        game.Run("wait 6");
        Assert.InRange(fuel._fuel, 100f, 100.2f);

        game.Run("press AutoTransmission/Throttle", "wait 2");
        fuel._fuel = 0.1f;
        // With 0.1 left and the throttle held, 12 s drain the tank below zero; the car then loses
        // control, its engine stops and its speed reads 0.
        game.Run("wait 12");
        RCC_CarControllerV3 car = Game.Find<RCC_CarControllerV3>();
        Assert.True(fuel._fuel < 0);
        Assert.False(car.canControl || car.engineRunning);
        Assert.Equal(0, car.speed);
    }

    [Fact]
    public void LeavingAnEmptyCarShowsTheGasCanThatFillsAtAStationAndFillsTheCar()
    {
        Game game = FreeDrive(2);
        game.Run("wait 1", "click Go");
        FuelController.Instance._fuel = 0.2f;
        // From 0.2 fuel, one second of throttle and four of coasting empty the car; leaving it
        // shows the gas can with an empty bar.
        game.Run("press AutoTransmission/Throttle", "wait 1", "release AutoTransmission/Throttle", "wait 4", "click ExitVehicle");
        GasCanController can = GasCanController.Instance;
        Assert.True(can.gascan.gameObject.activeSelf);
        Assert.True(can.gascanUI.activeInHierarchy);
        Assert.Equal(0, can.gascanFuelBar.fillAmount);

        // After the walk the bar is partly full, and the car's fuel equals fillAmount × 100: a bar
        // at 0.4 means fuel 40.
        game.Run("joystick LeftJoystick 0.2 1", "wait 6", "joystick LeftJoystick 0 0", "wait 1");
        Assert.InRange(can.gascanFuelBar.fillAmount, 0.1f, 0.9f);
        Assert.Equal(can.gascanFuelBar.fillAmount * 100, FuelController.Instance._fuel, 0.01f);
        game.Run("wait 5");
        Assert.InRange(FuelController.Instance._fuel, 100f, 100.5f);

        // back to the car, emptied again: the can shows empty and fills from nothing once more
        game.Run("joystick LeftJoystick -0.2 -1", "wait 6", "joystick LeftJoystick 0 0", "wait 1", "click EnterVehicle");
        // The emptied car must start a new can at zero, which then fills again as the walk
        // repeats.
        FuelController.Instance._fuel = 0;
        game.Run("click ExitVehicle", "joystick LeftJoystick 0.2 1", "wait 6", "joystick LeftJoystick 0 0", "wait 1");
        Assert.InRange(can.gascanFuelBar.fillAmount, 0.1f, 0.9f);
        Assert.Equal(can.gascanFuelBar.fillAmount * 100, FuelController.Instance._fuel, 0.01f);
    }
}
