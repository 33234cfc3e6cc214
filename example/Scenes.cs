// The scenes "Menu", "LoadingScene", "Level1" and "Level2" as the editor would hold them: the objects
// that the scripts look up by name or field, the level data and blank sprites. Unity's scene files
// are not written; these builders stand in for them.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each scene is built as an object tree: Register maps scene names to builders, and each builder
/// makes an inactive root, adds scripts, sets the fields Wire cannot fill, wires the rest and
/// activates the root last.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The size of the normal episode; BossLevels sizes the boss episode and the boss cameras.
    /// </summary>
    public const int Missions = 30;
    public const int BossLevels = 5;
    /// <summary>
    /// Both arrays are cycled by mission number, so the targets repeat every four missions and the
    /// intel every two.
    /// </summary>
    static readonly string[] Targets = { "Arms Dealer", "Gang Leader", "Corrupt Officer", "Smuggler" };
    static readonly string[] Intel = { "The target meets his buyers on the roof of the old harbour warehouse at noon.", "He never travels without two bodyguards and a driver who keeps the engine running." };

    public static void Register()
    {
        Engine.Scenes["Menu"] = Menu;
        Engine.Scenes["LoadingScene"] = LoadingScene;
        // Both levels share one builder, which names its root after the loaded scene, so the two
        // scenes differ only in that name.
        Engine.Scenes["Level1"] = Level;
        Engine.Scenes["Level2"] = Level;
    }

    /// <summary>
    /// A new object under the parent.
    /// </summary>
    public static GameObject Make(string name, Transform parent)
    {
        // With a null parent, as for the Music object, the object stays at the scene's top level.
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        return go;
    }

    public static T Add<T>(string name, Transform parent) where T : Component
    {
        return Make(name, parent).AddComponent<T>();
    }

    /// <summary>
    /// A scene's root, inactive while it is built so that its scripts wake once it is wired.
    /// </summary>
    static GameObject Root(string name)
    {
        GameObject root = new GameObject(name);
        root.SetActive(false);
        return root;
    }

    /// <summary>
    /// Fills each empty object field that the inspector shows with a child named after the field;
    /// a panel starts off screen at its position 1, and a script's own fields are filled too.
    /// </summary>
    public static void Wire(Component script)
    {
        // For instance fields this returns the type's own and inherited public ones but only its
        // own non-public ones, so private fields of a base class are never filled.
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
        {
            // Follows Unity's serialization rule: a public field counts unless it is marked
            // HideInInspector, and a non-public field counts only when it is marked
            // SerializeField.
            bool shown = field.IsPublic ? !field.IsDefined(typeof(HideInInspector)) : field.IsDefined(typeof(SerializeField));
            // Fields already set are kept, so a builder sets the ones it wants before calling
            // Wire; arrays and other types are skipped, which is why the builders fill them
            // themselves.
            if (!shown || field.GetValue(script) != null) continue;
            if (field.FieldType == typeof(GameObject))
            {
                field.SetValue(script, Make(field.Name, script.transform));
            }
            else if (typeof(Component).IsAssignableFrom(field.FieldType))
            {
                GameObject child = Make(field.Name, script.transform);
                // A Transform cannot be added because every object already has one, so the child's
                // own is used; any other component is added through the generic AddComponent,
                // since its type is known only at run time.
                Component part = field.FieldType == typeof(Transform) ? child.transform : (Component) typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(field.FieldType).Invoke(child, null);
                field.SetValue(script, part);
                // Panels are placed off screen, and other scripts are wired in turn, so nested
                // scripts get their own fields filled.
                if (part is AnimateTweenUsingPositionArray panel) OffScreen(panel);
                else if (part is MonoBehaviour) Wire(part);
            }
        }
    }

    static void OffScreen(AnimateTweenUsingPositionArray panel)
    {
        // Position 0 lies at the origin on screen and position 1 lies 2000 units below, so a later
        // MoveToPostion(0) slides the panel in.
        panel.Positions = new[] { Vector3.zero, new Vector3(0, -2000, 0) };
        panel.CurrentPosition = 1;
        panel.transform.localPosition = panel.Positions[1];
    }

    static GameObject[] Children(string name, Transform parent, int count)
    {
        // Names carry the index, e.g. four DisabledButton children become DisabledButton0 through
        // DisabledButton3.
        return Enumerable.Range(0, count).Select(i => Make(name + i, parent)).ToArray();
    }

    static Sprite[] Sprites(string name, int count)
    {
        return Enumerable.Range(0, count).Select(i => new Sprite(name + i)).ToArray();
    }

    /// <summary>
    /// The missions' data: one episode of 30 missions, or of the 5 boss levels.
    /// </summary>
    static Sniper3dEpisodeInfo Episodes(string name, Transform parent, bool boss)
    {
        Sniper3dEpisodeInfo info = Add<Sniper3dEpisodeInfo>(name, parent);
        // For mission 5: target Targets[0] (Arms Dealer), the first intel line, CashCost 200 and
        // MinimumXP 150; a boss's target is simply "Boss" and its number.
        Sniper3DLevelData[] levels = Enumerable.Range(1, boss ? BossLevels : Missions).Select(i => new Sniper3DLevelData
        {
            Title = (boss ? "Boss " : "Mission ") + i,
            Message1 = "Take position and wait for the target.",
            Objective = "Eliminate the target",
            Target = boss ? "Boss " + i : Targets[(i - 1) % Targets.Length],
            Intel = Intel[(i - 1) % Intel.Length],
            WinCaseMessage = "Mission accomplished",
            FailCaseMessage = "Mission failed",
            CashCost = 100 + 20 * i,
            EnergyCost = EnergyManager.EnergyPerMission,
            RecommendedGunId = 1,
            MinimumXP = 100 + 10 * i
        }).ToArray();
        info._EpisodeData = new[] { new Sniper3DLevelInfo { EpisodeName = boss ? "Bosses" : "Episode 1", LevelToUnlockEpisode = 1, _LevelData = levels } };
        return info;
    }

    public static void Menu()
    {
        GameObject root = Root("Canvas");
        Transform canvas = root.transform;

        TopBarScript topBar = Add<TopBarScript>("TopBar", canvas);
        Wire(topBar);

        GetMoreEnergyScript energy = Add<GetMoreEnergyScript>("EnergyPanel", canvas);
        // The tween component is added and placed off screen before Wire, so the panel can later
        // be moved to position 0.
        OffScreen(energy.gameObject.AddComponent<AnimateTweenUsingPositionArray>());
        Wire(energy);

        LevelUpScript levelUp = Add<LevelUpScript>("LevelUpPanel", canvas);
        OffScreen(levelUp.gameObject.AddComponent<AnimateTweenUsingPositionArray>());
        Wire(levelUp);

        Add<TestButtonScript>("TestButtons", canvas);
        Add<SmartDiscountManager>("SmartDiscountManager", canvas);

        NewStoreScript store = Add<NewStoreScript>("Store", canvas);
        // The store shares the top bar's Text objects, and they are set before Wire so it does not
        // replace them.
        store.txtPlayerCash = topBar.CashText;
        store.txtPlayerCoins = topBar.GoldText;
        store.Guns = Children("Gun", store.transform, STATCONSTANTS.GunNames.Length);
        store.GunNames = store.Guns.Select(gun => Add<Text>("Name", gun.transform)).ToArray();
        store.ButtonBuyGun = Make("ButtonBuyGun", store.transform);
        // These named children are not fields, so Wire would never create them; they are made here
        // by name.
        Make("Gold", store.ButtonBuyGun.transform);
        Make("Cash", store.ButtonBuyGun.transform);
        Add<Text>("Label", store.ButtonBuyGun.transform).text = "Buy:";
        store.LevelNeededGO = Make("LevelNeeded", store.transform);
        Add<TextMesh>("LvlNumber", store.LevelNeededGO.transform);
        Wire(store);
        // Wire(store) already made the IAPScreen object, so the InAppScreen script is added to
        // that object and then wired in its own turn.
        InAppScreen inApp = store.IAPScreen.gameObject.AddComponent<InAppScreen>();
        Wire(inApp);

        GunBuyStoreTutorial tutorial = Add<GunBuyStoreTutorial>("GunBuyStoreTutorial", canvas);
        Wire(tutorial);
        // All six pointers start hidden, so the first ShowTutorial prints "nothing shown" until a
        // step activates one.
        tutorial.DisableAll();
        Sniper3DMenuTutorialManager menuTutorial = Add<Sniper3DMenuTutorialManager>("MenuTutorial", canvas);
        Wire(menuTutorial);
        menuTutorial.WeaponSwipePointer.SetActive(false);

        LevelWindowManager levels = Add<LevelWindowManager>("LevelModes", canvas);
        // Only the positions are set, not OffScreen, so this panel starts at its on-screen place
        // with CurrentPosition 0.
        levels.gameObject.AddComponent<AnimateTweenUsingPositionArray>().Positions = new[] { Vector3.zero, new Vector3(-2000, 0, 0) };
        levels.NormalLevelsInfo = Episodes("NormalLevels", levels.transform, false);
        levels.BossLevelInfo = Episodes("BossLevels", levels.transform, true);
        levels.DisabledButtons = Children("DisabledButton", levels.transform, 4);
        // Only the fourth button gets a Button, the one whose interactable state Program reads
        // after the offer.
        levels.DisabledButtons[3].AddComponent<Button>();
        levels.SelectedButtons = Children("SelectedButton", levels.transform, 4);
        levels._3DModelsCameras = Children("BossCamera", levels.transform, BossLevels);
        levels.GunsModels = Children("GunModel", levels.transform, STATCONSTANTS.GunNames.Length);
        levels.RewardGuns = Children("RewardGun", levels.transform, STATCONSTANTS.GunNames.Length);
        foreach (GameObject gun in levels.RewardGuns) gun.SetActive(false);
        Wire(levels);
        // These objects exist only after Wire, so they are hidden after it.
        levels.BossLockedButton.SetActive(false);
        levels.EndlessLockedButton.SetActive(false);
        // CongratsPanel.InAnimation reads an AnimateTweenUsingPositionArray from its own object,
        // so the script goes on the object that Wire made for this field.
        levels.CongratsPanel.gameObject.AddComponent<CongratsPanel>();
        levels.missionTutorialManager.PlayButtonPointer.SetActive(false);

        ErrorScreenHandler error = Add<ErrorScreenHandler>("ErrorScreen", canvas);
        OffScreen(error.gameObject.AddComponent<AnimateTweenUsingPositionArray>());
        Wire(error);

        EpisodePanelData episode = Add<EpisodePanelData>("EpisodePanel", canvas);
        episode._EpisodeImages = Sprites("Episode", 3);
        Wire(episode);
        // The active panel starts hidden, so showing it is left to UnlockEpisode.
        episode.ActivePanel.SetActive(false);

        Add<DontDestroy>("Music", null);
        // Activating the root last lets the scripts wake with every field already filled.
        root.SetActive(true);
    }

    public static void LoadingScene()
    {
        GameObject root = Root("LoadingScreen");
        Wire(root.AddComponent<SwitchScreenScript>());
        root.SetActive(true);
    }

    /// <summary>
    /// A level scene, its root named after the scene that is loaded.
    /// </summary>
    public static void Level()
    {
        // Application.loadedLevelName must already hold the new scene's name here, because
        // PlayMission finds this root by that name.
        GameObject root = Root(Application.loadedLevelName);
        Transform level = root.transform;
        MouseLook player = Add<MouseLook>("Player", level);
        Episodes("Episodes", level, false);

        EnemyScript[] enemies = Enumerable.Range(0, 8).Select(i => Add<EnemyScript>("Enemy" + i, level)).ToArray();
        Add<Sniper3DEnemyHandler>("EnemyHandler", level);
        // Eight enemies are made, and only the first two become the static enemies.
        Add<Sniper3DStaticEnemyHandler>("StaticEnemies", level).StaticEnemies = enemies.Take(2).ToArray();
        bloodSpillScript blood = enemies[0].gameObject.AddComponent<bloodSpillScript>();
        // The blood spill sits on the first enemy, placed at (12, 0, 40), which is the position
        // PlayMission prints.
        blood.bloodSpill = Add<SpriteRenderer>("BloodSpill", enemies[0].transform).gameObject;
        enemies[0].transform.localPosition = new Vector3(12, 0, 40);

        GameObject results = Make("LevelWinFail", level);
        // The results stay inactive until PlayMission activates them once the outcome is stored.
        results.SetActive(false);
        LevelWinFail winFail = results.AddComponent<LevelWinFail>();
        GameObject bottomBar = Make("BottomBar", results.transform);
        bottomBar.AddComponent<HorizontalLayoutGroup>();
        Transform[] buttons = new[] { "Menu", "Next", "Retry" }.Select(button => Add<Button>(button, bottomBar.transform).transform).ToArray();
        foreach (Transform button in buttons)
        {
            button.GetComponent<RectTransform>().sizeDelta = new Vector2(220, 90);
        }
        winFail.MenuButton = buttons[0].gameObject;
        // Next belongs to the win context and Retry to the fail context, while Menu sits apart
        // from both.
        winFail.WinContextComponents = new[] { Make("WinContext", results.transform).transform, buttons[1] };
        winFail.FailContextComponents = new[] { Make("FailContext", results.transform).transform, buttons[2] };
        winFail.ControlScript = player;
        winFail.HudItems = Make("HUD", level);
        winFail.GameItems = Make("GameItems", level);
        Wire(winFail);
        // Runs after Wire so that its Text children are included; every number on the results
        // screen starts from 0.
        foreach (Text number in results.GetComponentsInChildren<Text>()) number.text = "0";
        root.SetActive(true);
    }
}
