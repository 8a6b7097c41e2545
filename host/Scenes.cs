// The host's scene builders: what Unity would load from the scene files "Menu" and "LAB". Every
// object has a name of its own; sprites, clips and animator controllers are named blank
// placeholders.
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Engine.Load calls the builder for a name with logging off, then sends Awake and OnEnable to
    /// what is active.
    /// </summary>
    public static void Register()
    {
        Engine.Scenes["Menu"] = Menu;
        Engine.Scenes["LAB"] = Lab;
    }

    /// <summary>
    /// O makes a GameObject, active by default, under an optional parent. C puts one component on a
    /// new object and returns the component.
    /// </summary>
    static GameObject O(string name, GameObject parent = null, bool active = true) => new GameObject(name, parent, active);
    static T C<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() => O(name, parent, active).AddComponent<T>();
    /// <summary>
    /// Add puts a further component on the same object as c, so one object can carry several
    /// components, as item.Add&lt;Image&gt;() does.
    /// </summary>
    static T Add<T>(this Component c) where T : Component, new() => c.gameObject.AddComponent<T>();
    /// <summary>
    /// Assets are bare objects known only by their name, which is what the log and the show command
    /// print.
    /// </summary>
    static T Asset<T>(string name) where T : UnityEngine.Object, new() => new T { name = name };
    static Image Img(string name, GameObject parent = null, bool active = true) => C<Image>(name, parent, active);
    static Text Label(string name, GameObject parent = null) => C<Text>(name, parent);

    /// <summary>A menu entry with its background image.</summary>
    static StartMenuitem Item(string name, GameObject parent)
    {
        // The background Image sits on the entry's own object, so a lookup by the entry's name
        // reaches both components.
        var item = C<StartMenuitem>(name, parent);
        item.bgImage = item.Add<Image>();
        return item;
    }

    static void Menu()
    {
        var menu = C<MenuWindow>("MenuWindow");
        var win = menu.gameObject;
        // The order of this list fixes the entry order, and the first entry is the current prompt
        // item at start.
        menu.items = new List<StartMenuitem> { Item("NewGameItem", win), Item("ControlsItem", win), Item("ExitItem", win) };
        menu.currentPromptItem = menu.items[0];
        menu.startBtn = Label("NewGameLabel", menu.items[0].gameObject);
        menu.controlsBtn = Label("ControlsLabel", menu.items[1].gameObject);
        menu.controlsBtn.Add<TranslateTextOnStart>().key = "Controls";
        menu.exitBtn = Label("ExitLabel", menu.items[2].gameObject);
        // The Continue label is a child of its own Button object. Its grey colour (0.5, 0.5, 0.5)
        // is set while logging is off, so it never shows in the log.
        menu.resumeBtn = Label("ContinueLabel", C<Button>("ContinueButton", win).gameObject);
        menu.resumeBtn.color = new Color(0.5f, 0.5f, 0.5f, 1);
        menu.controlsWindow = O("ControlsWindow", null, false);
        menu.loadingWindow = O("LoadingWindow", null, false);
        menu.ambientObjects = O("AmbientObjects");
        menu.comicsZone = O("ComicsZone", null, false);
        // The black screen is an active Image at the root, with its fade behaviour on the same
        // object.
        Img("BlackScreen").Add<StartBlackScrFade>();
    }

    static void Lab()
    {
        // The player and the camera behind it.
        var player = C<PlayerController>("Player");
        var p = player.gameObject;
        p.AddComponent<Animator>();
        player.navAgent = p.AddComponent<NavMeshAgent>();
        p.AddComponent<AudioSource>();
        p.AddComponent<ObjectAudioController>();
        player.normalController = Asset<RuntimeAnimatorController>("NormalController");
        player.middleHealthController = Asset<RuntimeAnimatorController>("MiddleHealthController");
        player.lowHealthController = Asset<RuntimeAnimatorController>("LowHealthController");
        // Steps is a child of Player and has its own AudioSource. CheckHPState calls GetComponent
        // on the Steps object, so it sets this source's clip, not the Player's.
        var steps = C<PlayerAudioStepsCotroller>("Steps", p);
        steps.Add<AudioSource>();
        steps.goodStepsClip = Asset<AudioClip>("StepsGood");
        steps.normalStepsClip = Asset<AudioClip>("StepsNormal");
        steps.badStepsClip = Asset<AudioClip>("StepsBad");
        player.stepsController = steps;
        // The flashlight parts, the first-person camera and the aim line start as inactive
        // children of the player; the trigger camera starts active.
        player.flashlightHaloOnPistol = O("FlashlightHalo", p, false);
        player.flashlightSpot = O("FlashlightSpot", p, false);
        player.fpCamera = O("FPCamera", p, false);
        player.triggerCamera = O("TriggerCamera", p);
        player.activeCamera = Asset<Sprite>("CameraActive");
        player.inactiveCamera = Asset<Sprite>("CameraInactive");
        player.cameraButton = Img("CameraButton");
        // The HP bar is a Scrollbar, and the UI stub logs each change of its size.
        player.hpSlider = C<Scrollbar>("HPBar").gameObject;
        player.aimLineObject = O("AimLine", p, false);
        player.prepareWeaponSound = Asset<AudioClip>("PrepareWeapon");
        player.shotSound = Asset<AudioClip>("Shot");
        player.pickSound = Asset<AudioClip>("Pick");
        player.reloadSound = Asset<AudioClip>("Reload");
        player.emptyWeaponSound = Asset<AudioClip>("EmptyWeapon");
        // Point1 is a loose root object placed at (5, 0, 5).
        O("Point1").transform.position = new Vector3(5, 0, 5);
        var camera = C<CameraController>("MainCamera");
        camera.target = p.transform;
        // The camera starts pitched down by 20 degrees. The Camera component added next is the one
        // the TestUI arrow projects through.
        camera.transform.rotation = Quaternion.Euler(20, 0, 0);
        var mainCamera = camera.Add<Camera>();

        // Shared services and the items carried.
        C<MessageReceiver>("MessageReceiver");
        // The AudioSource is needed because PlaySound fetches it with GetComponent on this object.
        var sounds = C<CommonSoundController>("CommonSoundController");
        sounds.Add<AudioSource>();
        sounds.openLockerSound = Asset<AudioClip>("OpenLocker");
        sounds.pressButtonSound = Asset<AudioClip>("PressButton");
        var inventory = C<Inventory>("Inventory");
        // Items are children of Inventory. The kit holds 2 uses: the first Execute heals 30 and
        // leaves count 1, and the second heals again, reaches 0 and removes the kit from the list.
        var kit = C<BaseItem>("MedKit", inventory.gameObject);
        kit.icon = Asset<Sprite>("MedKitIcon");
        kit.count = 2;
        kit.type = ItemType.medics;
        kit.itemName = "MedKit";
        // The key keeps count 1, but Execute removes a keys item on its first use whatever its
        // count.
        var key = C<BaseItem>("Key", inventory.gameObject);
        key.icon = Asset<Sprite>("KeyIcon");
        key.type = ItemType.keys;
        key.itemName = "LabKey";
        // The list order fixes the item indexes: GetItemAtIndex(0) is the kit and
        // GetItemAtIndex(1) is the key.
        inventory.items = new List<BaseItem> { kit, key };
        var door = C<DoorObject>("KeyDoor");
        // The door starts locked and unlocks at its Start when KeyDoorOpened holds 1. PlayerPrefs
        // lives in a file, so that state carries over between runs.
        door.Add<OpenDoorOnStart>().doorPlayerPrKey = "KeyDoorOpened";
        C<GameSceneLinkContainer>("GameSceneLinkContainer").keyDoor = door.gameObject;

        // The windows.
        var windows = C<WindowsManager>("WindowsManager");
        // The inventory window starts inactive. Its fields are wired here, but its behaviours get
        // Awake only once it is turned on.
        var inv = C<InventoryWindow>("InventoryWindow", null, false);
        windows.inventoryWindow = inv;
        inv.itemsHolder = O("Cells", inv.gameObject).transform;
        inv.items = new List<InventoryWindowItem>();
        // Sixteen cells form a 4 by 4 grid with cells 100 units apart: cell i sits in column i % 4
        // and row i / 4, so cell 6 is at (200, -100, 0).
        for (int i = 0; i < 16; i++)
        {
            var cell = C<InventoryWindowItem>("Cell" + i, inv.itemsHolder.gameObject);
            cell.background = cell.Add<Image>();
            // Each cell's icon and count text start hidden.
            cell.icon = Img("Cell" + i + "Icon", cell.gameObject, false);
            cell.countText = Label("Cell" + i + "Count", cell.gameObject);
            cell.countText.gameObject.SetActive(false);
            cell.transform.localPosition = new Vector3(i % 4 * 100, -(i / 4) * 100, 0);
            inv.items.Add(cell);
        }
        // The prefab is the first cell itself, not a separate template object.
        inv.itemPrefab = inv.items[0];
        inv.hpAnimator = C<Animator>("HPState", inv.gameObject);
        inv.selectedBg = Asset<Sprite>("CellSelected");
        inv.normalBg = Asset<Sprite>("CellNormal");
        // The prompt menu is an inactive child of the inventory window, with one entry per
        // PromptItemType.
        var prompt = C<InventoryPromptMenu>("PromptMenu", inv.gameObject, false);
        inv.promptMenu = prompt;
        prompt.items = new List<InventoryPromptMenuItem>();
        foreach (var type in new[] { PromptItemType.Check, PromptItemType.Cancel })
        {
            // Each entry object is named after its enum value, Check or Cancel.
            var entry = C<InventoryPromptMenuItem>(type.ToString(), prompt.gameObject);
            entry.bgImage = entry.Add<Image>();
            entry.itemType = type;
            prompt.items.Add(entry);
        }
        var pickup = C<InventoryPickupItemWindow>("PickupWindow", null, false);
        // The same pickup window is linked from both the windows manager and the inventory window.
        windows.pickupItemWindow = inv.pickupItemWindow = pickup;
        pickup.itemImage = Img("PickupIcon", pickup.gameObject);
        pickup.descText = Label("PickupText", pickup.gameObject);
        pickup.items = new List<InventorySelectButton>();
        foreach (var choice in new[] { "PickupYes", "PickupNo" })
        {
            // There are two choice buttons, Yes and No, and each one's selection arrow starts
            // hidden.
            var button = C<InventorySelectButton>(choice, pickup.gameObject);
            button.selectArrow = O(choice + "Arrow", button.gameObject, false);
            pickup.items.Add(button);
        }
        // The dialog and text windows each get a child Text, which BaseWindow.Show fills from the
        // language file before it turns the window on.
        var dialog = C<DialogWindow>("DialogWindow", null, false);
        dialog.text = Label("DialogText", dialog.gameObject);
        windows.dialogWindow = dialog;
        var text = C<TextWindow>("TextWindow", null, false);
        text.text = Label("TextWindowText", text.gameObject);
        windows.textWindow = text;
        // These are two readable objects whose keys name texts in the language file.
        C<DialogItem>("NoteItem").textKey = "Note";
        C<DialogItem>("SignItem").textKey = "Sign";
        var hints = C<HintPanelController>("HintPanelController");
        // The panel is a separate inactive object, while the controller's own object stays active,
        // so Awake sets Instance at load.
        hints.hintPanel = O("HintPanel", null, false);
        hints.hintText = Label("HintText", hints.hintPanel);
        windows.deadWindow = O("DeadWindow", null, false);
        windows.deadText = Label("DeadText", windows.deadWindow);
        windows.deadBtnText = Label("DeadBtnText", windows.deadWindow);
        // The pause window is a second MenuWindow, inactive, with Resume as its first and current
        // entry.
        var pause = C<MenuWindow>("PauseWindow", null, false);
        windows.pauseWindow = pause.gameObject;
        pause.items = new List<StartMenuitem> { Item("ResumeItem", pause.gameObject), Item("MenuItem", pause.gameObject) };
        pause.currentPromptItem = pause.items[0];

        // The wire puzzle and the grate it opens.
        var puzzle = C<GraphicKeyController>("WirePuzzle");
        // The puzzle starts invisible at alpha 0, which is set while logging is off.
        puzzle.Add<CanvasGroup>().alpha = 0;
        Label("PuzzleHint", puzzle.gameObject);
        puzzle.ledImage = Img("LED", puzzle.gameObject);
        // led is the LED image's own object.
        puzzle.led = puzzle.ledImage.gameObject;
        puzzle.greenLed = Asset<Sprite>("LedGreen");
        var wires = C<WiresParent>("Wires", puzzle.gameObject);
        puzzle.wiresContainer = wires.gameObject;
        wires.sprites = new List<Sprite>();
        // The sprites Wire1 to Wire4 sit at indexes 0 to 3.
        for (int i = 1; i <= 4; i++) wires.sprites.Add(Asset<Sprite>("Wire" + i));
        // Tiles 0 and 2 start at their correct code (1 and 3), while tile 1 starts at 3 instead of
        // 2 and tile 3 starts at 1 instead of 4.
        int[] correct = { 1, 2, 3, 4 }, current = { 1, 3, 3, 1 };
        for (int i = 0; i < 4; i++)
        {
            var tile = C<RotateWirePart>("Tile" + i, wires.gameObject);
            tile.Add<Image>();
            tile.correctRotateCode = correct[i];
            tile.currentRotateCode = current[i];
        }
        // The grate's tween is disabled at start. Once enabled, it moves from (0, 0, 0) to (0, 3,
        // 0) over 1 second, which is about 30 frames at the host's step.
        var tween = C<TweenPosition>("Grate");
        tween.to = new Vector3(0, 3, 0);
        tween.enabled = false;
        puzzle.grid = tween.gameObject;

        // Switches, trigger doors and sounds.
        var generator = C<ElectricSwitcher>("Generator");
        // Only the generator gets a tag; the elevator switch keeps Untagged.
        generator.gameObject.tag = "ElectricGenerator";
        // Both powered objects start off, and each switch also carries a SwitchOnStart.
        generator.poweredObject = O("GeneratorLight", null, false);
        generator.Add<SwitchOnStart>();
        var elevator = C<ElectricSwitcher>("ElevatorSwitch");
        elevator.poweredObject = O("ElevatorPower", null, false);
        elevator.Add<SwitchOnStart>();
        // The cell door carries an Animation and an AudioSource next to its trigger script. The
        // sound trigger below has only a source.
        var cellDoor = C<TriggerAnimSound>("CellDoor");
        cellDoor.Add<Animation>();
        cellDoor.Add<AudioSource>();
        cellDoor.Celldooropensound = Asset<AudioClip>("CellDoorOpen");
        var soundTrigger = C<TriggerSound>("SoundTrigger");
        soundTrigger.Add<AudioSource>();
        soundTrigger.Celldooropensound = Asset<AudioClip>("Creak");

        // Scene effects.
        C<scrolling_texture>("ScrollingTexture").Add<MeshRenderer>();
        C<DisableMeshRenderer>("HiddenMesh").Add<MeshRenderer>();
        var look = C<LookAtCamera>("LookAtObject");
        // This object sits at (0, 1, 10) and has the camera's transform as its target.
        look.transform.position = new Vector3(0, 1, 10);
        look.target = camera.transform;
        // The arrow sits at screen point (400, 300), the centre of the 800x600 canvas, and points
        // at UITarget at (2, 2, 10).
        var arrow = C<TestUI>("TestUI");
        arrow.transform.position = new Vector3(400, 300, 0);
        arrow.gameObj = O("UITarget").transform;
        arrow.gameObj.position = new Vector3(2, 2, 10);
        arrow.camera = mainCamera;
        arrow.myImg = Img("UILine");
        arrow.myImg.transform.position = arrow.transform.position;
        // The cast works because every GameObject's transform is a RectTransform in this engine.
        arrow.CanvasRect = (RectTransform)O("Canvas").transform;
        arrow.CanvasRect.sizeDelta = new Vector2(800, 600);
        C<animationtest>("AnimTest").Add<Animator>();
        C<Test>("Test");
        C<LockerTriggerController>("LockerTrigger");
    }
}
