// The game scene, built in code with the stand-in engine as the scripts expect it (Unity's scene file and
// the game's art are not in the repo): every public field the scripts read is wired to an object of its kind.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// A button: a tap calls the handler the scene gives it (with the button's GameObject where the handler takes one).
public class Click : MonoBehaviour
{
    public MonoBehaviour target;
    public string method;
}

/// <summary>
/// Builds the whole scene from code. Register hands Build to the engine under three scene names and
/// makes three prefab templates. Build creates every object and wires it into the scripts' public
/// fields.
/// </summary>
public static class GameScene
{
    // The popups and views that `show` lists when they are up.
    public static readonly List<GameObject> Popups = new List<GameObject>();

    /// <summary>
    /// The three templates are made once here. They stay active, have no parent, and later copies
    /// come from them through Instantiate.
    /// </summary>
    public static void Register()
    {
        // All three names load the same scene, so each load rebuilds it from scratch through
        // Build.
        Engine.RegisterScene("GameScene", Build);
        Engine.RegisterScene("DummyScene", Build);
        Engine.RegisterScene("RevivalScene", Build);

        GameObject bossDead = new GameObject("BossDead");
        bossDead.AddComponent<BossDeadScript>().fMax = 1.0f;
        Engine.RegisterPrefab("Prefebs/BossDead", bossDead);
        GameObject medal = new GameObject("MedalEffect");
        medal.AddComponent<MedalEffect>();
        Engine.RegisterPrefab("Prefebs/MedalEffect", medal);
        GameObject box = new GameObject("FlyingBox");
        // The box's own object is the button, so a tap runs FlyingBox.OnPushFlyingBox, which also
        // destroys that copy.
        Button(box, box.AddComponent<FlyingBox>(), "OnPushFlyingBox");
        Engine.RegisterPrefab("Prefebs/FlyingBox", box);
    }

    /// <summary>
    /// A null parent puts the object at the root. A new object starts at the world origin and the
    /// parent setter keeps its world position, so a child of the enemy, already moved to x 25, gets
    /// local x -25.
    /// </summary>
    static GameObject Make(string name, GameObject parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent?.transform;
        // Only active = false has an effect here: a new object is already active, and SetActive
        // returns early when the flag does not change.
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Makes an active child holding a new T and returns the component; its object is reached
    /// through gameObject.
    /// </summary>
    static T Add<T>(string name, GameObject parent) where T : Component, new()
    {
        return Make(name, parent).AddComponent<T>();
    }

    static UILabel Label(string name, GameObject parent) { return Add<UILabel>(name, parent); }

    /// <summary>
    /// Popups start hidden unless active is true. Each is recorded in Popups, which Build clears
    /// first so a rebuild lists only its own objects.
    /// </summary>
    static GameObject Popup(string name, GameObject parent, bool active = false)
    {
        GameObject go = Make(name, parent, active);
        Popups.Add(go);
        return go;
    }

    static GameObject Button(string name, GameObject parent, MonoBehaviour target, string method)
    {
        return Button(Make(name, parent), target, method);
    }

    /// <summary>
    /// Adds a BoxCollider, a UISprite and a Click naming target and method to an existing object,
    /// and returns that object so callers can store it.
    /// </summary>
    static GameObject Button(GameObject go, MonoBehaviour target, string method)
    {
        go.AddComponent<BoxCollider>();
        go.AddComponent<UISprite>();
        Click click = go.AddComponent<Click>();
        click.target = target;
        click.method = method;
        return go;
    }

    static AudioClip[] Clips(int count) { return Enumerable.Range(0, count).Select(i => new AudioClip()).ToArray(); }

    /// <summary>
    /// Makes count SpriteRenderer children named after the parent, e.g. Hero.Sprite0 to
    /// Hero.Sprite8 for the hero's nine.
    /// </summary>
    static SpriteRenderer[] Sprites(GameObject parent, int count)
    {
        return Enumerable.Range(0, count).Select(i => Add<SpriteRenderer>(parent.name + ".Sprite" + i, parent)).ToArray();
    }

    /// <summary>
    /// Order matters here. The scroll tabs must exist before the rows and captions parented to
    /// them, the settings view before its captions, and the Google object before the leaderboard
    /// button that targets it.
    /// </summary>
    static void Build()
    {
        Popups.Clear();
        GameObject player = Make("Player", null);
        player.tag = "Player";
        // UserInfo and OnePushMan share this object. ConvManager and DamageEffect reach OnePushMan
        // with UserInfo.GetInstance().GetComponent<OnePushMan>(), and a component's GetComponent
        // searches only its own object.
        UserInfo user = player.AddComponent<UserInfo>();
        OnePushMan opm = player.AddComponent<OnePushMan>();
        LocalizeBase localize = player.AddComponent<LocalizeBase>();
        player.AddComponent<InAppBilling>();
        MinionGenerator generator = player.AddComponent<MinionGenerator>();
        opm._audioSource = player.AddComponent<AudioSource>();
        opm._clipArrayAttack = Clips(6);
        opm._clipArraySkill = Clips(8);
        opm._clipDamageEffect = Clips(1);
        opm._clipSkillEffect = Clips(3);
        opm._clipForGameView = Clips(6);

        // Camera.main looks up the active object tagged MainCamera, so this tag is what makes it
        // return this camera.
        Add<Camera>("MainCamera", null).gameObject.tag = "MainCamera";
        googlePlayManager google = Add<googlePlayManager>("Google", null);
        user._goGoogle = google.gameObject;

        // The game view: the hero, his helpers, the vehicles, the enemy and the effects' templates.
        GameObject view = user._goGameViewRef = Make("GameView", null);
        opm._playerSprite = Make("Hero", view);
        opm._playerSprite.AddComponent<Animator>();
        opm._playerSprite.AddComponent<BodyScript>()._spriteRender = Sprites(opm._playerSprite, 9);
        // Same 6 by 6 size as the enemy's box; the stopping point described below depends on both.
        opm._playerSprite.AddComponent<BoxCollider2D>().size = new Vector2(6f, 6f);
        opm._playerSpriteBG1 = Add<SpriteRenderer>("Background1", view).gameObject;
        opm._playerSpriteBG2 = Add<SpriteRenderer>("Background2", view).gameObject;
        opm._spriteDust = Add<SpriteRenderer>("Dust", view);
        opm._goSkill = Add<Animator>("SkillMotion", view).gameObject;
        user._goSubHeros = new GameObject[8];
        // Eight sub heroes, all hidden at first, each with an Animator and a SubHero holding nine
        // sprites.
        for (int i = 0; i < 8; i++)
        {
            GameObject sub = user._goSubHeros[i] = Make("SubHero" + i, view, false);
            sub.AddComponent<Animator>();
            sub.AddComponent<SubHero>()._spriteRender = Sprites(sub, 9);
        }
        // Ten vehicle sprites on the game view, separate from the ten vehicle rows that Row makes.
        user._goVehicle = Enumerable.Range(0, 10).Select(i => Add<SpriteRenderer>("Vehicle" + i, view).gameObject).ToArray();
        ConvManager conv = Add<ConvManager>("Conversation", view);
        opm._goConvManager = conv.gameObject;
        conv._labelConv = Label("SpeechBubble", conv.gameObject);
        // The bubble starts hidden; ConvManager shows it when a new minion appears and hides it
        // two seconds later.
        conv._labelConv.gameObject.SetActive(false);

        user._goTouchEffect = Make("TouchEffect", view, false);
        user._goTouchEffect.AddComponent<BossDeadScript>().fMax = 0.5f;
        user._goDamageEffect = Make("HitEffect", view, false);
        user._goDamageEffect.AddComponent<DamageEffect>();
        user._goDamageText = Make("DamageText", view, false);
        // FloatingText's label is the UILabel on its own object.
        user._goDamageText.AddComponent<FloatingText>()._label = user._goDamageText.AddComponent<UILabel>();

        // The enemy walks in from the right and stops where its box meets the hero's (the enemy at x 5.4, the hero at x 0).
        GameObject enemy = generator._goMinion = Make("Enemy", view, false);
        // The enemy is a hidden template. MinionGenerator copies it, activates the copy and calls
        // SetMinionInfo once its last minion is gone and UserInfo's flags allow it.
        enemy.tag = "Minion";
        // The game view sits at the root, so local x 25 is also world x 25, to the right of the
        // hero at 0.
        enemy.transform.localPosition = new Vector3(25f, 0f, 0f);
        MinionObject minion = enemy.AddComponent<MinionObject>();
        minion.spriteBody = Add<SpriteRenderer>("EnemyBody", enemy);
        minion._audioSource = enemy.AddComponent<AudioSource>();
        minion._clipArray = Clips(4);
        // This vital bar is a UnityEngine.UI.Slider, not the UISlider the HUD uses.
        minion.sliderVital = enemy.AddComponent<UnityEngine.UI.Slider>();
        enemy.AddComponent<BoxCollider2D>().size = new Vector2(6f, 6f);

        // The HUD.
        GameObject hud = Make("HUD", null);
        // The array order fixes each label's index, from texts[0] LevelLabel to texts[5]
        // FeverLabel.
        user.texts = new[] { "LevelLabel", "MedalLabel", "CoinLabel", "StageLabel", "CoinGetLabel", "FeverLabel" }.Select(name => Label(name, hud)).ToArray();
        opm.sliderVital = Add<UISlider>("VitalSlider", hud).gameObject;
        opm.mionthumb = Make("EnemyThumb", hud);
        opm._labelVital = Label("VitalLabel", hud);
        opm._labelEnemyName = Label("EnemyNameLabel", hud);
        user._goSliderStamina = Add<UISlider>("FeverSlider", hud).gameObject;
        user._spriteFeaverGage = Add<UISprite>("FeverGauge", hud);
        user._SpriteFeaverAnimation = Make("FeverAnimation", hud, false);
        user._goSpriteFontFeaver = Add<Animator>("FeverFont", hud).gameObject;
        user._debugLog = Label("DebugLabel", hud);
        user.DescTexts = Add<DescText>("DescLabel", hud).gameObject;
        // DescText sets text and color through the UILabel on its own object, so the label goes on
        // the same one.
        user.DescTexts.AddComponent<UILabel>();
        user._goUpgradeEffect = Make("UpgradeEffect", hud, false);
        user._goCostumeEffect = Make("CostumeEffect", hud, false);
        user._goTransition = Add<UISpriteAnimation>("Transition", hud).gameObject;
        Button("BtnAttack", hud, opm, "OnPushAttackButton");
        Button("BtnFever", hud, user, "OnPushFeaverButton");
        // All seven tab buttons call OnPushScrollTabBtn; _btnSubs keeps them in this order.
        user._btnSubs = new[] { "BtnLevel", "BtnSkill", "BtnTraning", "BtnCostum", "BtnItem", "BtnSetting", "BtnAccesary" }
            .Select(name => Button(name, hud, user, "OnPushScrollTabBtn")).ToArray();
        // Six panels at depth -2. Their index order (0 Level, 1 Traning, 2 Costum, 3 Item, 4
        // Skill, 5 Accesary) is what Row and the captions use to pick a parent.
        user._goScrollTabs = new[] { "TabLevel", "TabTraning", "TabCostum", "TabItem", "TabSkill", "TabAccesary" }.Select(name =>
        {
            UIPanel panel = Add<UIPanel>(name, hud);
            panel.depth = -2;
            return panel.gameObject;
        }).ToArray();

        // One row for each iType the code handles: stats 0-4, vehicles 10-19, costumes 20-27, items 30-39, skills 40-49, accessories 50-60.
        opm._goComponents = new GameObject[10];
        // Types 5 to 9, 28 and 29 are skipped, leaving 5 + 18 + 31 = 54 rows.
        foreach (int type in Enumerable.Range(0, 61).Where(t => t < 5 || (t >= 10 && t < 28) || t >= 30))
        {
            Row(type, user, opm, hud);
        }

        // The popups and views.
        GameObject popups = Make("Popups", null);
        // This is the only popup built visible. It must exist before the captions, since Caption31
        // to Caption38 are placed on it.
        GameObject settingView = user._goSetting = Popup("Setting", popups, true);
        Setting setting = settingView.AddComponent<Setting>();
        setting._labelVersion = Label("VersionLabel", settingView);
        setting._goSound = Button("BtnSound", settingView, setting, "OnPushSoundOnOff");
        Button("BtnInit", settingView, setting, "OnPushInitBtn");
        // Each confirm is a hidden child popup of the settings view, and both of its buttons call
        // Setting.
        setting._goInit = Confirm("InitConfirm", settingView, setting, "OnPushInitOk", "OnPushInitCansel");
        Button("BtnSave", settingView, setting, "OnPushCloudSave");
        setting._goSave = Confirm("SaveConfirm", settingView, setting, "OnPushCloudSaveDone", "OnPushCloudSaveCansel");
        Button("BtnLoad", settingView, setting, "OnPushCloudLoad");
        setting._goLoad = Confirm("LoadConfirm", settingView, setting, "OnPushCloudLoadDone", "OnPushCloudLoadCansel");
        Button("BtnAchievement", settingView, setting, "OnPushAchivement");
        // This button calls the Google object directly, not Setting.
        Button("BtnLeaderboard", settingView, google, "SpecialShowLeaderBoard");
        Button("BtnFacebook", settingView, setting, "OnPushFacebookBtn");
        Button("BtnRate", settingView, setting, "OnPushRateBtn");
        Button("BtnClose", settingView, setting, "OnPushClose");

        // LocalizeBase's captions: on the stats, vehicle and skill tabs, the settings, the item and accessory tabs.
        localize._levels = Enumerable.Range(0, 59).Select(i => Label("Caption" + i,
            i < 14 ? user._goScrollTabs[0] : i < 20 ? user._goScrollTabs[1] : i < 31 ? user._goScrollTabs[4]
            : i < 39 ? settingView : i < 52 ? user._goScrollTabs[3] : user._goScrollTabs[5])).ToArray();

        GameObject tutorialView = user._goTutorial = Popup("Tutorial", popups);
        TutoralPopup tutorial = tutorialView.AddComponent<TutoralPopup>();
        tutorialView.AddComponent<UISprite>();
        tutorial._atlas1 = Add<UIAtlas>("TutorialAtlasKorean", tutorialView);
        tutorial._atlas2 = Add<UIAtlas>("TutorialAtlasEnglish", tutorialView);
        tutorial._goToon = Make("Toon", tutorialView);
        tutorial._goPrev = Button("BtnPrev", tutorialView, tutorial, "OnPushPrev");
        tutorial._goNext = Button("BtnNext", tutorialView, tutorial, "OnPushNext");
        tutorial._goEnd = Button("BtnEnd", tutorialView, tutorial, "OnPushEnd");

        // storyPopup.OnPushClose hides this and sets _iStoryShow back to 0, one of the conditions
        // MinionGenerator needs before it makes a minion.
        storyPopup story = (user._goStoryPopup = Popup("Story", popups)).AddComponent<storyPopup>();
        story._labelStory = Label("StoryLabel", story.gameObject);
        Button("BtnStoryClose", story.gameObject, story, "OnPushClose");

        FlyPopup fly = (user._FlyPopup = Popup("FlyPopup", popups)).AddComponent<FlyPopup>();
        fly._labelGold = Label("FlyGoldLabel", fly.gameObject);
        Button("BtnFlyClose", fly.gameObject, fly, "OnPushClose");

        // One RatingPopup class serves both this popup and the Facebook one below; each instance
        // gets only its own three buttons.
        RatingPopup rating = (user._goRatingPopup = Popup("RatingPopup", popups)).AddComponent<RatingPopup>();
        Button("BtnRateNow", rating.gameObject, rating, "OnPushRateNow");
        Button("BtnRateLater", rating.gameObject, rating, "OnPushRatePost");
        Button("BtnRateNever", rating.gameObject, rating, "OnPushRateNever");
        RatingPopup facebook = (user._goFBPopup = Popup("FBPopup", popups)).AddComponent<RatingPopup>();
        Button("BtnFBNow", facebook.gameObject, facebook, "OnPushFBNow");
        Button("BtnFBLater", facebook.gameObject, facebook, "OnPushFBPost");
        Button("BtnFBNever", facebook.gameObject, facebook, "OnPushFBNever");

        // Pause, wait and revival are plain popups whose buttons call UserInfo; the wait popup has
        // no buttons.
        user._goPauseView = Popup("Pause", popups);
        Button("BtnPauseCancel", user._goPauseView, user, "OnPushPauseCansel");
        Button("BtnPauseExit", user._goPauseView, user, "OnPushPauseExit");
        user._goWaitPopup = Popup("Wait", popups);
        user._goRevivalPopup = Popup("Revival", popups);
        user._lableMedalRivival = Label("RevivalMedalLabel", user._goRevivalPopup);
        Button("BtnRevivalConfirm", user._goRevivalPopup, user, "OnPushRevivalConfirm");
        Button("BtnRevivalCancel", user._goRevivalPopup, user, "OnPushRevivalCansel");

        CloudInfoView cloud = (user._goCloudView = Popup("CloudView", popups)).AddComponent<CloudInfoView>();
        cloud._labelInfo = Label("CloudLabel", cloud.gameObject);
        cloud._goClose = Button("BtnCloudClose", cloud.gameObject, cloud, "OnPushClose");
    }

    /// <summary>
    /// Makes a hidden popup whose buttons are named from it, e.g. InitConfirm gives
    /// BtnInitConfirmOk and BtnInitConfirmCancel.
    /// </summary>
    static GameObject Confirm(string name, GameObject parent, MonoBehaviour target, string ok, string cancel)
    {
        GameObject go = Popup(name, parent);
        Button("Btn" + name + "Ok", go, target, ok);
        Button("Btn" + name + "Cancel", go, target, cancel);
        return go;
    }

    /// <summary>
    /// These are the click handlers by kind (type / 10): stats, vehicles, costumes, items, skills
    /// and accessories.
    /// </summary>
    static readonly string[] Handlers =
        { "OnPushUpButton", "OnPushUpButtonVehicle", "OnPushCostumButton", "OnPushItemButton", "OnPushSkillUPBtn", "OnPushAccesaryBtn" };

    // A ComponentUpgrade row on its tab, named RowN with its labels RowN.Level, RowN.Cost, ... and its button UpN.
    static void Row(int type, UserInfo user, OnePushMan opm, GameObject hud)
    {
        // Example: type 43 gives kind 4, the Skill tab and OnPushSkillUPBtn. Type 60 gives kind 6,
        // which both the tab table and the handler clamp map to index 5.
        int kind = type / 10;
        GameObject go = Make("Row" + type, user._goScrollTabs[new[] { 0, 1, 2, 3, 4, 5, 5 }[kind]]);
        ComponentUpgrade row = go.AddComponent<ComponentUpgrade>();
        row.iType = type;
        string name = "Row" + type + ".";
        row.labelTitle = Label(name + "Title", go);
        row.labelLevel = Label(name + "Level", go);
        row.labelEffect = Label(name + "Effect", go);
        row.labelEffectPlus = Label(name + "EffectPlus", go);
        row.labelDesc = Label(name + "Desc", go);
        row.labelCost = Label(name + "Cost", go);
        row.labelTime = Label(name + "Time", go);
        row._labelBuy = Label(name + "Buy", go);
        row.btnBG = Add<UISprite>(name + "ButtonBG", go).gameObject;
        row._spriteBG = Add<UISprite>(name + "BG", go).gameObject;
        // The button is a child named Up plus the type, e.g. Up12, and its Click targets this row.
        row.btnIcon = Button("Up" + type, go, row, Handlers[kind > 5 ? 5 : kind]);
        // Medal markers go on every costume row and on item rows 34 to 38.
        if (kind == 2 || (type >= 34 && type <= 38))
        {
            row.goMedal = Make(name + "Medal", go);
        }
        // Vehicle rows 10 to 19 also fill opm._goComponents[0] to [9], which is sized 10 for them.
        if (kind == 1)
        {
            go.AddComponent<UISlider>();
            VehicleMove vehicle = go.AddComponent<VehicleMove>();
            vehicle._spriteVehicle = Add<SpriteRenderer>(name + "Vehicle", go);
            vehicle._spriteBallon = Add<SpriteRenderer>(name + "Balloon", go);
            vehicle._spriteCoin = Add<SpriteRenderer>(name + "Coin", go);
            vehicle._comUP = row;
            opm._goComponents[type - 10] = go;
        }
        // Skill rows put their use button on the HUD, not the tab. Type 43 gives skillUse4 with
        // timer index 3, so names run from skillUse1 to skillUse10 and indexes from 0 to 9.
        if (kind == 4)
        {
            string use = "skillUse" + (type - 39);
            row._goSkillBtn = Button(use, hud, opm, "OnPushSkillUse");
            SkillItemTimer timer = row._goSkillBtn.AddComponent<SkillItemTimer>();
            timer._iIndex = type - 40;
            timer._slider = row._goSkillBtn.AddComponent<UISlider>();
            row._labelTouch = Label(use + ".Touch", row._goSkillBtn);
        }
    }
}
