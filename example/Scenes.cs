/*
 * Builds the MainMenu and Gameplay scenes and four pawn prefabs in code, and registers each
 * builder with Host under a name. Each builder creates GameObjects through Obj, adds the game's
 * components and wires their references, filling private serialized fields by reflection through
 * Set. OnClick keeps one Button per object, so repeated calls stack listeners that run in the
 * order added. Popups, panels and icons that start hidden are created inactive.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Admob;
using Gameplay;
using MainMenu;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// Unity's part: the two scenes and the pawn prefabs, built in code as the scene files hold them.
// Every art field gets a blank placeholder sprite.
public static class Scenes
{
    public static void Register()
    {
        Host.AddScene("MainMenu", BuildMainMenu);
        Host.AddScene("Gameplay", BuildGameplay);
        // Each foreach iteration has its own colour variable, so each lambda builds its own pawn:
        // Pawns/red_pawn makes an object named red_pawn with a sprite of that name.
        foreach (string colour in new[] { "blue", "green", "red", "yellow" })
            Host.AddPrefab("Pawns/" + colour + "_pawn", () => Pawn(colour + "_pawn"));
    }

    static void BuildMainMenu()
    {
        MainCamera();
        Obj("AdmobManager").AddComponent<AdmobManager>();
        GameObject sounds = Obj("UISoundManager");
        UISoundManager ui = sounds.AddComponent<UISoundManager>();
        ui.click = sounds.AddComponent<AudioSource>();
        ui.clickStart = sounds.AddComponent<AudioSource>();
        Obj("MainMenuManager").AddComponent<MainMenuManager>().loading = Obj("Loading", null, false);

        GameObject background = Obj("Background");
        BgController bg = background.AddComponent<BgController>();
        Set(bg, "bg", background.AddComponent<Image>());
        Set(bg, "dayImage", Art("day"));
        Set(bg, "nightImage", Art("night"));

        CanvasController canvas = Obj("Canvas").AddComponent<CanvasController>();
        // group1 starts active; group2 is made inactive and holds the dice, pawn and seat choices
        // and the start button, so all of them stay hidden until group2 is activated.
        GameObject group1 = canvas.group1 = Obj("Group1", canvas.gameObject);
        GameObject group2 = canvas.group2 = Obj("Group2", canvas.gameObject, false);
        Clickable<NewGameButtonController>("NewGame", group1);
        Clickable<ContinueGameButtonController>("Continue", group1);
        // The sound button gets an Image and two active children, which fill its imageSoundOn and
        // imageSoundOff fields.
        SoundButtonController sound = Clickable<SoundButtonController>("Sound", group1);
        sound.gameObject.AddComponent<Image>();
        Set(sound, "imageSoundOn", Obj("SoundOn", sound.gameObject));
        Set(sound, "imageSoundOff", Obj("SoundOff", sound.gameObject));
        Clickable<RateButtonController>("Rate", group1);
        Clickable<MoregameButtonController>("MoreGames", group1);
        Clickable<FacebookButtonController>("Facebook", group1);

        // Makes Dice1 and Dice2 with ids 0 and 1 in one group, and Pawn1 to Pawn4 with ids 0 to 3
        // in another.
        Choices<SelectDiceController>("DiceGroup", "Dice", 2, group2, (c, id) => c.id = id);
        Choices<SelectPawnController>("PawnGroup", "Pawn", 4, group2, (c, id) => c.id = id);

        SelectStartStapceStatusManager seats = Obj("Seats", group2).AddComponent<SelectStartStapceStatusManager>();
        // Seat i is named after StartSpace i and added in order, so list index i is the seat for
        // StartSpace i; its CpuOn and UserOn children both start active.
        for (int i = 0; i < 4; i++)
        {
            SelectStartSpaceStatusController seat = Clickable<SelectStartSpaceStatusController>(((StartSpace)i).ToString(), seats.gameObject);
            seat.startSpace = (StartSpace)i;
            seat.imageCpuOn = Obj("CpuOn", seat.gameObject);
            seat.imageUserOn = Obj("UserOn", seat.gameObject);
            seats.listSelectStartSpaceStatusController.Add(seat);
        }
        Clickable<StartGameButtonController>("StartGame", group2);

        AdsFreshController house = Obj("HouseAd").AddComponent<AdsFreshController>();
        // AdsClose is a child of the inactive panel, so it is hidden along with it; a click on the
        // panel runs OnClickAds and a click on AdsClose runs Hide.
        house.ads = Obj("AdsPanel", house.gameObject, false);
        OnClick(house.ads, house.OnClickAds);
        OnClick(Obj("AdsClose", house.ads), house.Hide);
        house.blurImage = Obj("Blur", house.gameObject, false);
        house.blurImage.AddComponent<Image>();
        house.listAds.Add(new Ads { id = "house_ad", url = "com.example.house", image = Art("house_ad") });
    }

    static void BuildGameplay()
    {
        MainCamera();
        GameBoard board = Obj("GameBoard").AddComponent<GameBoard>();
        board.backgrounds = new[] { Art("board_1"), Art("board_2") };
        board.objBG = Obj("BoardBG", board.gameObject);
        board.objBG.AddComponent<SpriteRenderer>();

        GameplaySound sound = Obj("GameplaySound").AddComponent<GameplaySound>();
        sound.pawnMove = sound.gameObject.AddComponent<AudioSource>();
        sound.pawnCapturing = sound.gameObject.AddComponent<AudioSource>();
        sound.pawnEntering = sound.gameObject.AddComponent<AudioSource>();
        sound.victory = sound.gameObject.AddComponent<AudioSource>();
        sound.dice = sound.gameObject.AddComponent<AudioSource>();
        sound.miss = sound.gameObject.AddComponent<AudioSource>();

        GameplayManager manager = Obj("GameplayManager").AddComponent<GameplayManager>();
        manager.userIcons = new List<GameObject>();
        manager.mobileIcons = new List<GameObject>();
        for (int i = 0; i < 4; i++)
        {
            manager.userIcons.Add(Obj("UserIcon" + i, manager.gameObject, false));
            manager.mobileIcons.Add(Obj("CpuIcon" + i, manager.gameObject, false));
        }

        PlayerManager players = Obj("PlayerManager").AddComponent<PlayerManager>();
        players.playerControllers = new PlayerController[4];
        for (int i = 0; i < 4; i++)
        {
            players.playerControllers[i] = Obj("Player" + i, players.gameObject).AddComponent<PlayerController>();
            players.playerControllers[i].startSpace = (StartSpace)i;
        }
        Obj("PawnManager").AddComponent<PawnManager>();

        DiceManager dice = Obj("DiceManager").AddComponent<DiceManager>();
        DiceController die = Obj("Dice", dice.gameObject).AddComponent<DiceController>();
        // Face names count from 1, so diceResultImages[0] is Face1; all six faces and the three
        // Rolling frames start hidden.
        die.diceResultImages = new GameObject[6];
        for (int i = 0; i < 6; i++) die.diceResultImages[i] = Obj("Face" + (i + 1), die.gameObject, false);
        die.diceRandomImages = new GameObject[3];
        for (int i = 0; i < 3; i++) die.diceRandomImages[i] = Obj("Rolling" + i, die.gameObject, false);
        dice.dice = die.gameObject;
        dice.diceBackGround = Obj("DiceBackground", dice.gameObject);
        dice.scaleCenter = Vector3.one;
        dice.scaleStartSpace = Vector3.one * 0.6f;
        // DiceButton is a root object with a Collider2D and no Button, so the click command
        // reports no active button for it; tap and drag go through Host.Touch instead.
        dice.buttonDice = Obj("DiceButton");
        dice.buttonDice.AddComponent<DiccingButtonController>();
        dice.buttonDice.AddComponent<Collider2D>();

        ShakeDevice shake = Obj("ShakeDevice").AddComponent<ShakeDevice>();
        shake.slider = Obj("ShakeSlider").AddComponent<Slider>();
        // The value is set before the listener is added, so building the scene does not call
        // SetValue; each later change, such as a slide command, calls it.
        shake.slider.value = 15;
        shake.slider.onValueChanged.AddListener(v => shake.SetValue());

        // setting is still null when this lambda is made; the lambda reads the captured variable
        // at click time, after the popup is assigned on the next line.
        SettingPopupController setting = null;
        OnClick(Clickable<SettingButtonController>("Setting").gameObject, () => setting.Open());
        setting = Obj("SettingPopup", null, false).AddComponent<SettingPopupController>();
        // The names must keep the order of SettingItemType, since item i gets enum value i.
        string[] items = { "AutoDice", "AutoSelectPawn", "SoundSetting", "Vibrate" };
        for (int i = 0; i < items.Length; i++)
        {
            SettingItemController item = Clickable<SettingItemController>(items[i], setting.gameObject);
            item.settingItemType = (SettingItemController.SettingItemType)i;
            item.tick = Obj("Tick", item.gameObject);
        }
        // The close button runs the controller's OnClick and then setting.Close, in that order.
        OnClick(Clickable<CloseButtonController>("SettingClose", setting.gameObject).gameObject, setting.Close);

        BackPopupController back = null;
        // This uses the same late binding as the Setting button: back is assigned just after the
        // lambda is made.
        OnClick(Clickable<BackButtonController>("Back").gameObject, () => back.Open());
        back = Obj("BackPopup", null, false).AddComponent<BackPopupController>();
        Clickable<QuitGameButtonController>("Quit", back.gameObject);
        OnClick(Clickable<CloseButtonController>("BackClose", back.gameObject).gameObject, back.Close);

        SpeedButtonController speed = Clickable<SpeedButtonController>("Speed");
        Sprite[] speeds = { Art("speed_1x"), Art("speed_2x"), Art("speed_3x") };
        // The button starts on speeds[1], the speed_2x sprite; the whole array goes to the private
        // sprites field.
        speed.gameObject.AddComponent<Image>().sprite = speeds[1];
        Set(speed, "sprites", speeds);

        EndgamePopupController endgame = manager.endgamePopupController = Obj("EndgamePopup", null, false).AddComponent<EndgamePopupController>();
        endgame.endgameText = Obj("EndgameText", endgame.gameObject).AddComponent<Text>();
        endgame.pawns = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            endgame.pawns[i] = Obj((StartSpace)i + "Winner", endgame.gameObject);
            endgame.pawns[i].AddComponent<SkeletonAnimation>();
            endgame.pawns[i].AddComponent<PawnEndgame>();
        }
        endgame.continueButtonController = Clickable<ContinueButtonController>("Continue", endgame.gameObject);
        // Continue runs its controller's OnClick and then endgame.Close; Restart and Home run only
        // their own controllers.
        OnClick(endgame.continueButtonController.gameObject, endgame.Close);
        Clickable<RestartButtonController>("Restart", endgame.gameObject);
        Clickable<QuitGameButtonController>("Home", endgame.gameObject);

        FakeButton fake = Obj("Fake").AddComponent<FakeButton>();
        // Fake and Pause each get a hidden Tick child, and a click on the object itself runs its
        // OnClick.
        fake.tick = Obj("Tick", fake.gameObject, false);
        OnClick(fake.gameObject, fake.OnClick);
        fake.slide1 = FakeSlider("Slider1", 0);
        fake.slide2 = FakeSlider("Slider2", 1);

        Pause pause = Obj("Pause").AddComponent<Pause>();
        pause.tick = Obj("Tick", pause.gameObject, false);
        OnClick(pause.gameObject, pause.OnClick);
    }

    static SliderDice FakeSlider(string name, int id)
    {
        GameObject go = Obj(name);
        Slider slider = go.AddComponent<Slider>();
        // The starting value of 1 is set before the listener is added, so OnValueChange runs only
        // for later changes; Slider1 gets id 0 and Slider2 gets id 1.
        slider.value = 1;
        SliderDice dice = go.AddComponent<SliderDice>();
        dice.id = id;
        dice.valueText = Obj("Value", go).AddComponent<Text>();
        slider.onValueChanged.AddListener(v => dice.OnValueChange());
        return dice;
    }

    static GameObject Pawn(string name)
    {
        // Built with new GameObject rather than Obj, so the prefab starts active with no parent;
        // only its Arrow child starts hidden.
        GameObject pawn = new GameObject(name);
        pawn.AddComponent<SpriteRenderer>().sprite = Art(name);
        pawn.AddComponent<Animator>();
        pawn.AddComponent<Collider2D>();
        pawn.AddComponent<PawnAnimationController>();
        pawn.AddComponent<PawnController>().arrow = Obj("Arrow", pawn, false);
        return pawn;
    }

    static void MainCamera()
    {
        // The camera sits at x 0, y 0, so the camera maps world point (0, 0) to the middle of the
        // screen; it is 10 units back on z.
        Obj("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Each sprite is one by one world unit and carries the given name, which show prints in
    /// brackets.
    /// </summary>
    static Sprite Art(string name) { return new Sprite(name, Vector2.one); }

    // A button whose click calls the controller's OnClick, as the scene's listener does.
    static T Clickable<T>(string name, GameObject parent = null) where T : ButtonController
    {
        T controller = Obj(name, parent).AddComponent<T>();
        OnClick(controller.gameObject, controller.OnClick);
        return controller;
    }

    // A toggle group of choices PREFIX1..PREFIXn, ids from 0.
    static void Choices<T>(string name, string prefix, int count, GameObject parent, Action<T, int> setId) where T : ButtonController
    {
        ToggleGroupController group = Obj(name, parent).AddComponent<ToggleGroupController>();
        List<ToggleMemberController> members = new List<ToggleMemberController>();
        for (int i = 0; i < count; i++)
        {
            T choice = Obj(prefix + (i + 1), group.gameObject).AddComponent<T>();
            setId(choice, i);
            members.Add(Member(choice, group));
        }
        // listMember is private on ToggleGroupController, so Set fills it after every member
        // exists.
        Set(group, "listMember", members);
    }

    static ToggleMemberController Member(ButtonController choice, ToggleGroupController group)
    {
        ToggleMemberController member = choice.gameObject.AddComponent<ToggleMemberController>();
        Set(member, "mark", Obj("Mark", choice.gameObject, false));
        Set(member, "group", group);
        // The choice's own OnClick runs first, then member.Selected, which shows this member's
        // mark and calls group.DeSelectedMember.
        OnClick(choice.gameObject, choice.OnClick, member.Selected);
        return member;
    }

    static void OnClick(GameObject go, params UnityAction[] calls)
    {
        // Because an existing Button is reused, every OnClick call on one object adds to the same
        // onClick list; a call with no actions still adds a Button.
        Button button = go.GetComponent<Button>() ?? go.AddComponent<Button>();
        foreach (UnityAction call in calls) button.onClick.AddListener(call);
    }

    // A serialized private field, filled as a scene file fills it.
    static void Set(object target, string field, object value)
    {
        // GetField searches the runtime type and finds a private field only when that type
        // declares it, not a base class; a wrong name gives null, and SetValue then throws
        // NullReferenceException.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
    }
}
