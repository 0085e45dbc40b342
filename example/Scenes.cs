/*
 * Builds each scene's objects from code when the engine asks for one during a load. Build picks
 * MainMenu for that name and the racing scene for any other. Each builder makes objects through
 * Make and Trigger, adds the scripts and fills their fields, a few of them by reflection from
 * numbered field names. The engine's loading flag is on throughout, so AddComponent wakes nothing;
 * Load wakes the finished tree afterwards. The racing scene lays out 18 races side by side and six
 * car prefabs that are taken out of the scene for copying. The materials and ColorBlocks are
 * static and shared by both scenes.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds the two scenes of the build from code, in place of the scene files: the objects, named
/// and tagged as the scripts look them up, with the scripts on them and their Inspector fields set.
/// </summary>
public static class Scenes
{
    // Art is a blank placeholder. Materials are assets, so they outlive a scene as in Unity.
    public static readonly Material Road = new Material { name = "Road", mainTexture = Art<Texture>("RoadTexture") };
    /// <summary>
    /// Road and Mountain outlive scene loads, so a texture a script swaps onto them stays for the
    /// next racing scene; Game.Show prints both textures.
    /// </summary>
    public static readonly Material Mountain = new Material { name = "Mountain", mainTexture = Art<Texture>("MountainTexture") };
    /// <summary>
    /// Four skyboxes, named Skybox1 to Skybox4, handed to the track script as a list.
    /// </summary>
    static readonly Material[] Skyboxes = Enumerable.Range(1, 4).Select(i => Art<Material>("Skybox" + i)).ToArray();
    /// <summary>
    /// ColorBlock is a struct, so each field set from these gets its own copy.
    /// </summary>
    static readonly ColorBlock White = new ColorBlock { normalColor = Color.white }, Green = new ColorBlock { normalColor = Color.green };

    /// <summary>The length of race r's route in world units (100 show as 1 km).</summary>
    static float RouteLength(int race) { return 750 + 250 * race; }

    public static void Build(string scene)
    {
        // Any name other than "MainMenu" builds the racing scene.
        if (scene == "MainMenu") MainMenu();
        else RacingScene();
    }

    /// <summary>
    /// Makes an asset that has only a name; it belongs to no object, so scene loads never destroy
    /// it.
    /// </summary>
    static T Art<T>(string name) where T : Object, new() { return new T { name = name }; }

    static GameObject Make(string name, Component parent = null, bool active = true, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        // The parent is any component, so a script or a transform can stand for its object.
        if (parent != null) go.transform.parent = parent.transform;
        // An object made inactive, or placed under one, is skipped when Load wakes the tree; its
        // scripts wake only when SetActive brings it into the active hierarchy.
        go.SetActive(active);
        return go;
    }

    static T Make<T>(string name, Component parent = null, bool active = true) where T : Component, new()
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    static Text Label(string name, Component parent, string text = "")
    {
        var label = Make<Text>(name, parent);
        label.text = text;
        return label;
    }

    static DOTweenAnimation[] Anims(Component parent, params string[] names)
    {
        return names.Select(n => Make<DOTweenAnimation>(n, parent)).ToArray();
    }

    static void MainMenu()
    {
        var ui = Make<UIManager>("UIManager");
        ui.MenuPanel = Make("MenuPanel", ui);
        ui._menuCoinValue = Label("MenuCash", ui.MenuPanel.transform);
        // The four menu button animations are kept in this order: Play, Garage, Settings,
        // FreeCash.
        ui._menuButtonAnim = Anims(ui.MenuPanel.transform, "PlayButton", "GarageButton", "SettingsButton", "FreeCashButton");
        ui.GaragePanel = Make("GaragePanel", ui);
        ui._garageCoinValue = Label("GarageCash", ui.GaragePanel.transform);
        ui.SettingPanel = Make("SettingPanel", ui);
        ui._settingPanelAnim = Make<DOTweenAnimation>("SettingsBox", ui.SettingPanel.transform);
        ui._tiltImage = Make<Button>("TiltButton", ui.SettingPanel.transform);
        ui._touchButtonImg = Make<Button>("TouchButton", ui.SettingPanel.transform);
        ui._steeringImage = Make<Button>("SteeringButton", ui.SettingPanel.transform);
        ui._myWhiteBlock = White;
        ui._myGreenBlock = Green;
        ui.ExitPanel = Make("ExitPanel", ui);
        ui._exitPanelAnim = Make<DOTweenAnimation>("ExitBox", ui.ExitPanel.transform);
        ui._allRacePanel = Make("RacePanel", ui);
        ui._raceSectionTxt = Label("RaceSection", ui._allRacePanel.transform);
        ui._defaultImg = Make<Image>("RaceSectionImage", ui._allRacePanel.transform);
        ui._TimeAttackImg = Art<Sprite>("TimeAttack");
        ui._expertImg = Art<Sprite>("ExpertZone");
        ui.TimeRacePanel = Make("TimeAttackPanel", ui._allRacePanel.transform);
        ui._timeAttackAnim = Anims(ui.TimeRacePanel.transform, "TimeAttackList");
        ui.CheckpointRacePanel = Make("ExpertZonePanel", ui._allRacePanel.transform);
        ui._expertRaceAnim = Anims(ui.CheckpointRacePanel.transform, "ExpertZoneList");
        ui._ModePanel = Make("ModePanel", ui);
        ui._modeButtonAnim = Anims(ui._ModePanel.transform, "CareerButton", "ChaseButton", "WinningButton");
        // AllCars holds the six preview cars and doubles as the shop's insertion point.
        ui._allCarObj = Make("AllCars", ui);

        var shop = Make<CarSelection>("CarSelection");
        shop._uiManager = ui;
        shop._InsPoint = ui._allCarObj;
        shop._leftButton = Make("LeftArrow", shop);
        shop._rightButton = Make("RightArrow", shop);
        shop._carDetails = new List<GameObject>();
        shop._carPriceList = new List<GameObject>();
        shop._allCar = new List<GameObject>();
        // Indexed by car number: index 0 is unused, and car 1 is free and gets no price tag. Car 2
        // costs 5000 and car 6 costs 50000.
        int[] prices = { 0, 0, 5000, 10000, 20000, 35000, 50000 };
        for (int car = 1; car <= 6; car++)
        {
            var details = Make("CarDetails" + car, shop);
            shop._carDetails.Add(details);
            // GetField with only a name finds public instance fields, so CarSelection needs
            // _buy1Text to _buy6Text to be public; otherwise GetField gives null and SetValue
            // throws. Car 1's label reads Select and the others Buy.
            typeof(CarSelection).GetField("_buy" + car + "Text").SetValue(shop, Label("BuyText" + car, details.transform, car == 1 ? "Select" : "Buy"));
            if (car > 1)
            {
                // Only cars 2 to 6 add a tag, so _carPriceList is indexed by car - 2, while
                // _carDetails and _allCar hold six items indexed by car - 1.
                shop._carPriceList.Add(Label("PriceTag" + car, details.transform, prices[car] + " $").gameObject);
                // Sets car2Price to car6Price by the same public-field lookup.
                typeof(CarSelection).GetField("car" + car + "Price").SetValue(shop, prices[car]);
            }
            shop._allCar.Add(Make("PreviewCar" + car, ui._allCarObj.transform));
        }

        var career = Make<CarrearRaceSelection>("CarrearRaceSelection");
        // The popup starts inactive, and its text and image with it.
        career._CarrearRaceDetailsPopUp = Make("CarrearRacePopUp", career, false);
        career._raceText = Label("CarrearRaceText", career._CarrearRaceDetailsPopUp.transform);
        career._LoadSceneViewImage = Make<Image>("CarrearRaceImage", career._CarrearRaceDetailsPopUp.transform);
        career._allViewSprite = Enumerable.Range(1, 6).Select(i => Art<Sprite>("CarrearView" + i)).ToArray();
        career._loadingScreen = Make("LoadingScreen", null, false);
        // Race 1 has no lock, so race r's lock sits at index r - 2; race 18 uses the last slot,
        // 16.
        ui._allLockImages = new GameObject[17];
        for (int race = 1; race <= 18; race++)
        {
            // The race buttons are named by their numbers, "1" to "18".
            var button = Make("" + race, career);
            if (race > 1) ui._allLockImages[race - 2] = Make("Lock" + race, button.transform);
        }

        var chase = Make<ChaseRaceSelection>("ChaseRaceSelection");
        chase._chaseRaceDetailsPopUp = Make("ChaseRacePopUp", chase, false);
        chase._raceText = Label("ChaseRaceText", chase._chaseRaceDetailsPopUp.transform);
        chase._LoadSceneViewImage = Make<Image>("ChaseRaceImage", chase._chaseRaceDetailsPopUp.transform);
        chase._allViewSprite = Enumerable.Range(1, 6).Select(i => Art<Sprite>("ChaseView" + i)).ToArray();

        var sound = Make<SoundManager>("SoundManager");
        sound.gameObject.AddComponent<AudioSource>();
        // One object serves both the sound script and the settings panel.
        sound._dotImage = ui._dotImage = Make("SoundDot", ui.SettingPanel.transform);

        Make<StartAppAdManager>("StartAppAdManager");
        // UnityAds20 adds this 500 to TOTAL_CASH when a rewarded video finishes while VIDEO_AD is
        // 1.
        Make<UnityAds20>("UnityAds20")._freeCashAmount = 500;
        // Its Awake sets EventSystem.current, which Game's click command writes the selected
        // object into.
        Make<EventSystem>("EventSystem");
    }

    /// <summary>
    /// A placed object with a collider, so Game's enter, leave and hit commands can act on it.
    /// </summary>
    static GameObject Trigger(string name, Component parent, Vector3 position, string tag = "Untagged", bool active = true)
    {
        var go = Make(name, parent, active, tag);
        go.AddComponent<Collider>();
        // The position is set after parenting, so it is a world position: the setter subtracts the
        // parent's position.
        go.transform.position = position;
        return go;
    }

    static void RacingScene()
    {
        var game = Make<GamePlayUIManager>("GamePlayUIManager");
        game._gamePlayPanel = Make("GamePlayPanel", game);
        game._pausePanel = Make("PausePanel", game);
        game._timeOutPanel = Make("TimeOutPanel", game);
        game._completePanel = Make("CompletePanel", game);
        game._cmpltRwrdVal = Label("RewardValue", game._completePanel.transform);
        game._cmpltDistValue = Label("DistanceValue", game._completePanel.transform);
        game._cmpltTimeVal = Label("TimeValue", game._completePanel.transform);
        game._tiltImage = Make<Button>("TiltButton", game._pausePanel.transform);
        game._touchButtonImg = Make<Button>("TouchButton", game._pausePanel.transform);
        game._steeringImage = Make<Button>("SteeringButton", game._pausePanel.transform);
        game._myWhiteBlock = White;
        game._myGreenBlock = Green;
        game._dotImage = Make("SoundDot", game._pausePanel.transform);
        // The loading screen starts inactive. Its bar is set to empty because an Image starts at
        // fill 1.
        game._loadingScreen = Make("LoadingScreen", game, false);
        game.Fillbar = Make<Image>("LoadingBar", game._loadingScreen.transform);
        game.Fillbar.fillAmount = 0;
        var hud = game._gamePlayPanel.transform;
        var floatText = Label("float_ad_time", hud);
        // The floating ad-time text gets a tween so its play direction shows up in Game.Show.
        floatText.gameObject.AddComponent<DOTweenAnimation>();
        game._floatText = floatText.gameObject;

        var camera = Make<RCC_Camera>("RCC_Camera");
        var timer = Make<LevelTimerAndReward>("LevelTimerAndReward");
        timer._gameController = game;
        timer._showLeftTimeTxt = Label("TimeText", hud);
        timer._rccCameraScript = camera;
        game._levelTimeAndReward = timer;
        Make<LevelFailedScript>("LevelFailedScript");

        var track = Make<HideAndShowObject>("HideAndShowObject");
        track._raceStartEndPointList = new List<GameObject>();
        track._WaypointsList = new List<GameObject>();
        track._checkPointList = new List<GameObject>();
        // ToList copies the array, so the track script's list can change without touching
        // Skyboxes.
        track._allSkyboxList = Skyboxes.ToList();
        track._roadMat = Road;
        track._MountainMat = Mountain;
        track._roadSnowTex = Art<Texture>("RoadSnow");
        track._mountainSnowTex = Art<Texture>("MountainSnow");
        track._roadAutmnTex = Art<Texture>("RoadAutumn");
        track._mountainAutmnTex = Art<Texture>("MountainAutumn");

        var cars = Make<PlayerCarGenerator>("PlayerCarGenerator");
        cars._generationPointList = new List<GameObject>();
        cars._AllPlayerCar = new List<GameObject>();

        var distance = Make<DistanceCalculator>("DistanceCalculator");
        // Gives the distance script a collider of its own, so trigger and hit commands can name
        // it.
        distance.gameObject.AddComponent<Collider>();
        // The shared field starts empty; each of races 1 to 12 fills its own numbered field below.
        distance.wayPoints = new GameObject[0];
        distance.MySlider = Make<Slider>("DistanceSlider", hud);
        distance.disttext = Label("DistanceText", hud);

        for (int race = 1; race <= 18; race++)
        {
            // Race r runs along lane z = 10r. For race 3, z is 30, the length is 1250, and the
            // finish line stands at (1250, 0, 30).
            float z = 10 * race, length = RouteLength(race);
            var spawn = Make("SpawnPoint" + race);
            spawn.transform.position = new Vector3(0, 0, z);
            cars._generationPointList.Add(spawn);

            // All 18 start/end groups start inactive, so their finish lines stay unwoken until a
            // group is switched on.
            var ends = Make("StartEndPoint" + race, null, false);
            track._raceStartEndPointList.Add(ends);
            var line = Trigger("FinishLine" + race, ends.transform, new Vector3(length, 0, z));
            line.AddComponent<MeshRenderer>();
            // Races 1 to 12 finish through LevelCompleteScript. Races 13 to 18 use
            // LevelCompleteOfWinRace and add an AIPlayer rival five units further along z.
            if (race <= 12)
            {
                var finish = line.AddComponent<LevelCompleteScript>();
                finish._gameController = game;
                finish._rccCameraScript = camera;
            }
            else
            {
                var finish = line.AddComponent<LevelCompleteOfWinRace>();
                finish._gameController = game;
                finish._rccCameraScript = camera;
                Trigger("AIRival" + race, null, new Vector3(0, 0, z + 5), "AIPlayer").AddComponent<Rigidbody>();
            }

            var points = Make("Waypoints" + race, null, false);
            track._WaypointsList.Add(points);
            // Five waypoints named "1" to "5" at quarters of the route, tagged CheckPoint, one
            // unit up. For race 1 they stand at x 0, 250, 500, 750 and 1000.
            var route = Enumerable.Range(0, 5).Select(k => Trigger("" + (k + 1), points.transform, new Vector3(length * k / 4, 1, z), "CheckPoint")).ToArray();
            // Fills wayPoints1 to wayPoints12, which must be public for GetField to find them;
            // races 13 to 18 build waypoints without giving them to the distance script.
            if (race <= 12) typeof(DistanceCalculator).GetField("wayPoints" + race).SetValue(distance, route);

            // Races 7 to 12 also get one time checkpoint halfway along the route. Race 8, 2750
            // long, has it at x 1375 and grants 10 s.
            if (race >= 7 && race <= 12)
            {
                var group = Make("CheckPoints" + race, null, false);
                track._checkPointList.Add(group);
                Trigger("CheckPoint" + race, group.transform, new Vector3(length / 2, 1, z)).AddComponent<CheckPointAddTime>().checkPointTime = 10;
            }
        }

        // One health fill on the HUD is shared by all six car prefabs.
        var health = Make<Image>("PlayerHealthFill", hud);
        for (int car = 1; car <= 6; car++)
        {
            // Each car is built at the origin like any other object and then handed to
            // Engine.Prefab, which takes the whole tree out of the scene. It is never woken or
            // found, and Instantiate makes live copies named such as "Car1(Clone)".
            var prefab = Trigger("Car" + car, null, Vector3.zero, "Player");
            prefab.AddComponent<Rigidbody>();
            prefab.AddComponent<RCC_CarControllerV3>();
            prefab.AddComponent<PlayerCarCollisionDetact>()._playerHealthBarFill = health;
            prefab.AddComponent<CheckingColliderDetact>();
            cars._AllPlayerCar.Add(Engine.Prefab(prefab));
        }

        var enemyHealth = Make<EnemyHealthReduce>("EnemyHealthReduce");
        enemyHealth._healthFillBar = Make<Image>("EnemyHealthFill", hud);
        enemyHealth._gameControllerScript = game;
        // The only object tagged enemy_car, placed on race 1's lane at x 20.
        Trigger("EnemyCar", null, new Vector3(20, 0, 10), "enemy_car").AddComponent<Rigidbody>();
        Trigger("Wall", null, new Vector3(0, 0, -5));
        Trigger("SlowMotionStunt", null, new Vector3(300, 0, 10)).AddComponent<SlowMotionStunt>();

        // MakeStatic sits on the scenery root with two mesh children under it.
        var scenery = Make<MakeStatic>("Scenery");
        Make("Tree", scenery).AddComponent<MeshRenderer>();
        Make("Rock", scenery).AddComponent<MeshRenderer>();

        var paths = Make<PathScripts>("Paths");
        // Four path points along z at 10, 20, 30 and 40.
        for (int i = 1; i <= 4; i++) Make("PathPoint" + i, paths).transform.position = new Vector3(0, 0, 10 * i);
    }
}
