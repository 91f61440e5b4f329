/*
 * Creates, for one build index, the objects and components the game's scripts expect and wires
 * their public fields to them. Engine calls Build after discarding the previous scene's objects
 * that were not kept, and each new GameObject registers itself with the engine. Objects made with
 * Hidden stay out of FindObjectsOfType, tag searches and raycasts, together with their children,
 * until activated; their scripts get Awake and Start only then.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene of the build order with the objects that its scripts' fields point at, as the
/// Unity editor would have laid them out.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Build and Program.Status both index this by scene number.
    /// </summary>
    public static readonly string[] names = { "start", "main menu", "level selection", "gameplay" };

    public static void Build(int index)
    {
        System.Console.WriteLine("scene " + index + " opens: " + names[index]);
        if (index == 0)
        {
            // Only scene 0 makes a GameManager; its Awake asks for scene 1 in that same frame.
            new GameObject("GameManager").AddComponent<GameManager>();
        }
        else if (index == 1)
        {
            var menu = new GameObject("MainMenu").AddComponent<MainMenuScript>();
            menu.ExitDailog = new GameObject("ExitDialog");
            menu.anim = menu.ExitDailog.AddComponent<Animator>();
            menu.anim2 = new GameObject("SettingsDialog").AddComponent<Animator>();
            menu.aud = menu.gameObject.AddComponent<AudioSource>();
        }
        else if (index == 2)
        {
            var selection = new GameObject("LevelSelection").AddComponent<LevelSelection>();
            selection.loading = Hidden("Loading");
            selection.totalLevels = 12;
            // Twelve level buttons, all locked at start, each with a Lock image child;
            // Program.Click refuses a locked button.
            selection.levels = new Button[selection.totalLevels];
            for (int i = 0; i < selection.levels.Length; i++)
            {
                selection.levels[i] = new GameObject("Level" + (i + 1)).AddComponent<Button>();
                selection.levels[i].interactable = false;
                Child("Lock", selection.levels[i].gameObject).AddComponent<Image>();
            }
            selection.aud = selection.gameObject.AddComponent<AudioSource>();
        }
        else
        {
            Gameplay();
        }
    }

    static void Gameplay()
    {
        // 1000 by 1 by 1000 centred at y -0.5, so its top face is at y 0.
        var ground = new GameObject("Ground").AddComponent<BoxCollider>();
        ground.size = new Vector3(1000, 1, 1000);
        ground.transform.position = new Vector3(0, -0.5f, 0);
        // Spot 1 sits at (0, 0.05, 40) and is active, and spot 2 sits at (20, 0.05, 80) and is
        // hidden; neither is a trigger, so Engine.Frame sends no OnTriggerEnter for them.
        var spots = new GameObject[2];
        for (int i = 0; i < spots.Length; i++)
        {
            spots[i] = new GameObject("ParkingSpot" + (i + 1));
            spots[i].tag = "Parking";
            spots[i].AddComponent<BoxCollider>().size = new Vector3(4, 0.1f, 6);
            spots[i].transform.position = new Vector3(20 * i, 0.05f, 40 * (i + 1));
            spots[i].SetActive(i == 0);
        }
        var uiObject = new GameObject("InGameUI");
        uiObject.tag = "GameUI";
        var ui = uiObject.AddComponent<InGameUI>();
        ui.aud = uiObject.AddComponent<AudioSource>();
        ui.Leveltexts = new GameObject[12];
        ui.Levelsdata = new GameObject[12];
        for (int i = 0; i < ui.Levelsdata.Length; i++)
        {
            // Named from 3 to 14, so index 0 is LevelData3. Each Bonus trigger is a 1 by 1 by 1
            // box at (0, 1.5, 20) under a parent at the origin, and it counts only once that
            // parent is active.
            ui.Leveltexts[i] = Hidden("LevelText" + (i + 3));
            ui.Levelsdata[i] = Hidden("LevelData" + (i + 3));
            var bonus = Child("Bonus", ui.Levelsdata[i]);
            bonus.tag = "Bonus";
            bonus.AddComponent<BoxCollider>().isTrigger = true;
            bonus.transform.position = new Vector3(0, 1.5f, 20);
        }
        // Spawn i sits at (10i, 1.5, 0), turned 10i degrees about Y, so Spawn3 is at (30, 1.5, 0)
        // facing 30 degrees; a 2 by 1 by 4 car there spans y 1 to 2, clear of the ground.
        ui.spawns = new Transform[24];
        for (int i = 0; i < ui.spawns.Length; i++)
        {
            ui.spawns[i] = new GameObject("Spawn" + i).transform;
            ui.spawns[i].position = new Vector3(10 * i, 1.5f, 0);
            ui.spawns[i].eulerAngles = new Vector3(0, 10 * i, 0);
        }
        var objective = new GameObject("ObjectiveDialog").AddComponent<Animator>();
        ui.Cars = new[] { Car(1, spots, objective), Car(2, spots, objective) };
        ui.UIExtras = new[] { new GameObject("PauseButton"), new GameObject("DriveControls") };
        ui.TimeRemaining = new GameObject("TimeLabel").AddComponent<Text>();
        ui.LevelScore = new GameObject("ScoreLabel").AddComponent<Text>();
        ui.loading = Hidden("Loading");
        ui.rcccan = Hidden("CarControlsCanvas");
        ui.Pauseanim = new GameObject("PauseDialog").AddComponent<Animator>();
        ui.timeupAnim = new GameObject("TimeUpDialog").AddComponent<Animator>();
        ui.damegedanim = new GameObject("DamagedDialog").AddComponent<Animator>();
        ui.sucessDiaAnim = new GameObject("SuccessDialog").AddComponent<Animator>();
        ui.startDiaanim = new GameObject("StartDialog").AddComponent<Animator>();
        var camera = new GameObject("Camera");
        camera.AddComponent<Swiper>().cam = camera;
        var rearCamera = new GameObject("RearCamera");
        rearCamera.AddComponent<Swiper1>().cam = rearCamera;
        new GameObject("Screenshots").AddComponent<TakeScreenshot>();
    }

    /// <summary>
    /// A car tagged Player, inactive until InGameUI picks it, with its parking slider and arrow.
    /// </summary>
    static GameObject Car(int number, GameObject[] spots, Animator objective)
    {
        var car = Hidden("Car" + number);
        car.tag = "Player";
        car.AddComponent<BoxCollider>().size = new Vector3(2, 1, 4);
        // The Rigidbody makes Engine.Frame test the car's BoxCollider against every enabled
        // trigger and call OnTriggerEnter on the car's scripts when a new overlap begins.
        car.AddComponent<Rigidbody>();
        var parking = car.AddComponent<ParkingScript>();
        parking.aud = car.AddComponent<AudioSource>();
        car.AddComponent<RCCCarControllerV2>().engineSoundOn = parking.aud;
        parking.carcanvas = Child("CarCanvas", car);
        parking.parkslider = Child("ParkSlider", parking.carcanvas);
        parking.parkslider.SetActive(false);
        var slider = parking.parkslider.AddComponent<Slider>();
        slider.maxValue = 100;
        // maxValue must be set first: the value setter clamps to the current maxValue, which
        // starts at 1, so the other order would leave the slider at 1 rather than 100.
        slider.value = slider.maxValue;
        parking.anim = objective;
        parking.parkings = spots;
        Child("Arrow", car).AddComponent<LookAtTarget>();
        return car;
    }

    static GameObject Hidden(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    static GameObject Child(string name, GameObject parent)
    {
        var go = new GameObject(name);
        // Parent is set before any position, so a later position assignment is stored relative to
        // the parent and the child follows it.
        go.transform.parent = parent.transform;
        return go;
    }
}
