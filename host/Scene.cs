// The main scene as its scene file would hold it: the Canvas with Game, UIHome, the guide, the toast and the FPS label, plus audio, events and the native bridge.
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Step = GuideMgr.GuideStep;

static class Scene
{
    // Slots: 3 columns, 4 rows, slot i at column i % 3, row i / 3; the enemy path runs above them.
    static readonly float[] SlotX = { -170, 0, 170 }, SlotY = { 200, 90, -20, -130 };
    /// <summary>
    /// Enemy waypoints in walking order: in from the right at y 490, zigzagging left, right and
    /// left along rows 490, 410 and 330, then out at x -380.
    /// </summary>
    static readonly Vector2[] Path = { new(380, 490), new(-230, 490), new(-230, 410), new(230, 410), new(230, 330), new(-380, 330) };

    // The scene's root objects, inactive until the start activates them in this order.
    public static GameObject[] Build()
    {
        // Roots start inactive, so no component added here gets Awake or OnEnable before the whole
        // scene is wired.
        var es = Root("EventSystem");
        es.AddComponent<EventSystem>();
        var audio = Root("AudioPlayer");
        for (var i = 0; i < 3; i++) audio.AddComponent<AudioSource>();
        audio.AddComponent<AudioPlayer>();
        var cross = Root("CrossFunction");
        cross.AddComponent<CrossFunction>();

        // The ui flag gives the canvas a RectTransform from creation.
        var cv = Root("Canvas", true);
        cv.AddComponent<Canvas>();
        var scaler = cv.AddComponent<CanvasScaler>();
        scaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
        // Positions below are in these reference units whatever the screen size; the half-height
        // of 568 puts the bottom row at -470, near the edge.
        scaler.referenceResolution = new Vector2(640, 1136);
        cv.AddComponent<GraphicRaycaster>();
        var c = cv.transform;

        // Game: the board. Layers fill the canvas, so a layer child's anchoredPosition is a canvas point.
        var game = B.Fill("Game", c).AddComponent<Game>();
        var g = game.transform;
        var path = B.Fill("enemyPath", g);
        for (var i = 0; i < Path.Length; i++) B.Node(i.ToString(), path.transform, Path[i].x, Path[i].y, 10, 10);
        var slots = B.Fill("heroSlots", g);
        // E.g. slot 7 takes column 7 % 3 = 1 and row 7 / 3 = 2, so it sits at (0, -20); the nodes
        // are named 0 to 11.
        for (var i = 0; i < 12; i++) B.Node(i.ToString(), slots.transform, SlotX[i % 3], SlotY[i / 3], 150, 120);
        var grid = B.Fill("gridLayer", g);
        // The Image gives this board-sized layer, where DragMgr lives, a graphic that the
        // GraphicRaycaster can hit anywhere over the board.
        B.Fill("DragMgr", g).AddComponent<Image>().gameObject.AddComponent<DragMgr>();
        GameObject battle = B.Fill("battleLayer", g), bullet = B.Fill("bulletLayer", g), fx = B.Fill("fxLayer", g);
        var trash = B.Btn("btnTrash", g, 220, -470, 110, 110, game, "onTapTrash").gameObject;
        Set(game, "gridLayer", grid, "battleLayer", battle, "bulletLayer", bullet, "fxLayer", fx, "enemyPath", path, "heroSlots", slots, "btnTrash", trash,
            "pbEnemyBase", Prefabs.Get("EnemyBase"), "pbHeroBase", Prefabs.Get("HeroBase"), "pbGrid", Prefabs.Get("Grid"),
            "pbDirectBullet", Prefabs.Get("DirectBullet"), "pbArrowBullet", Prefabs.Get("ArrowBullet"));
        // n[^1] is the last character, so prefab HuaPen2 goes to field pbPot2.
        foreach (var n in new[] { "HuaPen1", "HuaPen2", "HuaPen3" }) B.Set(game, "pbPot" + n[^1], Prefabs.Get(n));
        foreach (var n in new[] { "fxBoom", "fxMerge", "fxShouJi", "fxDeadCoin", "fxCrit", "fxStunned" }) B.Set(game, n, Prefabs.Get(n));

        // UIHome: the home screen over the board.
        var home = B.Fill("UIHome", c).AddComponent<UIHome>();
        var h = home.transform;
        var coins = B.Node("coins", h, -190, 530, 220, 50).transform;
        B.Img("Image", coins, -80, 0, 50, 50);
        var gems = B.Node("gems", h, 70, 530, 180, 50).transform;
        B.Img("Image", gems, -60, 0, 50, 50, false);
        var addGems = B.Img("btnAdd", gems, 80, 0, 40, 40).gameObject;
        // Unlike its neighbours, this button gets no handler name; it reaches UIHome only through
        // the btnSubs field below.
        var btnSubs = B.Btn("btnSubs", h, 280, -60, 70, 90);
        B.Btn("btnSettings", h, 275, 530, 70, 70, home, "OnTapSettings");
        var btnRank = B.Btn("btnRank", h, -280, -190, 70, 90, home, "OnTapRank");
        var btnQuest = B.Btn("btnQuest", h, -280, 60, 70, 90, home, "OnTapQuest");
        var btnSpin = B.Btn("btnSpin", h, -280, -60, 70, 90, home, "OnTapSpin");
        var btnAngry = B.Btn("btnAngry", h, 280, 60, 70, 90, home, "OnTapAngry");
        B.Img("icon", btnAngry.transform, 0, 0, 60, 60, false);
        B.Img("FX_Angry1", btnAngry.transform, 0, 0, 80, 80, false).gameObject.SetActive(false);
        var angryTime = B.Label("angryTime", btnAngry.transform, 0, -55, "", 90, 30);
        angryTime.gameObject.SetActive(false);
        var bottom = B.Node("bottom", h, 0, 0, 640, 1136).transform;
        var btnShop = B.Btn("btnShop", bottom, -220, -470, 110, 110, home, "OnTapShop");
        var btnBuy = B.Btn("btnBuy", bottom, 0, -470, 200, 110, home, "onTapBuy");
        // It has the same size and handler as the buy button and is its child, so it covers the
        // button exactly and draws over it.
        var buyMask = B.Btn("btnBuyMask", btnBuy.transform, 0, 0, 200, 110, home, "onTapBuy").gameObject;
        foreach (var (b, key) in new[] { (btnRank, "home-rank"), (btnQuest, "home-quests"), (btnShop, "home-icon-shop"), (btnAngry, "home-icon-angry") })
            I18n(key, b.transform, 0, -30);
        // A hidden 24 by 24 badge toward a button's upper right; shop, spin and quest each get
        // one.
        GameObject Tag(Button b) { var t = B.Img("tag", b.transform, 25, 35, 24, 24, false).gameObject; t.SetActive(false); return t; }

        // The test menu: hidden until ten quick taps on the coin icon.
        var gm = B.Node("GM", bottom, 0, 435, 640, 100).transform;
        // Substring(4) drops the OnGM prefix, so OnGMAddCoins gives the button name and caption
        // AddCoins.
        var gmCalls = new[] { "OnGMAddCoins", "OnGMAddGems", "OnGMCleanData", "OnGMGotoLevel", "OnGMPause", "OnGMLevelUp" };
        for (var i = 0; i < gmCalls.Length; i++)
            B.Label("Text", B.Btn(gmCalls[i].Substring(4), gm, -225 + 150 * (i % 4), 25 - 50 * (i / 4), 140, 40, home, gmCalls[i]).transform, 0, 0, gmCalls[i].Substring(4), 140, 40);
        // The level box, 290 wide at x 150, fills the rest of the second row, from x 5 to 295.
        var gmLevel = B.Img("level", gm, 150, -25, 290, 40);
        gm.gameObject.SetActive(false);

        // Overlays played by animation: boss coming, claims, win and loss.
        Animator Over(string name, string key)
        {
            var img = B.Img(name, h, 0, 0, 400, 120, false);
            if (key != null) I18n(key, img.transform, 0, 0);
            img.gameObject.SetActive(false);
            return Anim(img.gameObject, name, 1.5f, "OnAnimationOver", 1.5f);
        }
        var bossComing = Over("bossComing", null);
        B.Img("boss-coming", bossComing.transform, 0, 0, 300, 100, false).gameObject.AddComponent<i18nImg>();

        var drones = B.Node("droneContainer", h, 0, 320, 200, 120);
        var drone = B.Btn("drone", drones.transform, 0, 0, 140, 90);
        // Ten seconds: onBeforeOut fires at 9, one second before OnAnimationOver at 10.
        Anim(drone.gameObject, "drone", 10, "onBeforeOut", 9, "OnAnimationOver", 10);
        B.Wire(drone, drone.gameObject.AddComponent<Drone>(), "onTap");
        drones.SetActive(false);

        var gesture = B.Fill("gestureNode", h);
        foreach (var n in new[] { "finger", "circle" }) B.Img(n, gesture.transform, 0, 0, 80, 80, false).gameObject.AddComponent<CanvasGroup>();
        gesture.SetActive(false);
        var container = B.Fill("container", h);
        // Keeps panels clear of a notch; their masks (UIBase) stretch back under it.
        container.AddComponent<IPXAdjust>();

        // The level labels sit at y 470, 80 apart; CurveBtnClose climbs to 1.15 at 0.6,
        // overshooting by 15 percent, then settles to 1.
        Set(home, "lblCoins", B.Label("lblCoins", coins, 30, 0, "", 150), "lblGems", B.Label("lblGems", gems, 20, 0, "", 120),
            "lblLevelPrv", B.Label("lblLevelPrv", h, -80, 470, "", 60), "lblLevelCrt", B.Label("lblLevelCrt", h, 0, 470, "", 60),
            "lblLevelNxt", B.Label("lblLevelNxt", h, 80, 470, "", 60), "lblWave", B.Label("lblWave", h, 0, 430, "", 100),
            "lblPrice", B.Label("lblPrice", btnBuy.transform, 20, -30, "", 150), "lblRank", B.Label("lblRank", btnRank.transform, 0, 30, "", 70),
            "txtABTest", B.Label("txtABTest", h, -250, 470, "", 130), "angryTime", angryTime,
            "imgHeroHead", B.Img("imgHeroHead", btnBuy.transform, -60, 10, 60, 60, false),
            "goAddGems", addGems, "btnSubs", btnSubs, "btnRank", btnRank, "btnQuest", btnQuest, "btnBuy", btnBuy, "btnSpin", btnSpin, "btnAngry", btnAngry,
            "txtGmLevel", B.Label("Text", gmLevel.transform, 0, 0, "", 200), "droneContainer", drones, "gestureNode", gesture, "btnBuyMask", buyMask,
            "animatorBossComing", bossComing, "animatorClaimCoins", Over("claimCoins", null), "animatorClaimGems", Over("claimGems", null),
            "animatorSuccess", Over("success", "success"), "animatorDefeated", Over("defeated", "defeated"),
            "container", container.transform, "tagShop", Tag(btnShop), "tagSpin", Tag(btnSpin), "tagQuest", Tag(btnQuest),
            "CurveBtnClose", new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.6f, 1.15f), new Keyframe(1, 1)), "battleLayer", battle.transform);
        // Sibling order: the drone, the finger and the panel container above the home buttons.
        container.transform.SetAsLastSibling();

        // The guide layer: catches every touch and lets through those inside the current step's lit circle.
        var guide = B.Fill("Guide", c);
        guide.AddComponent<Image>();
        guide.AddComponent<GuideMgr>();
        guide.AddComponent<GuideMask>();
        guide.AddComponent<TapTutorial>();
        // Gives the point 28.8 above the midpoint of two slots: Mid(0, 1) averages (-170, 200) and
        // (0, 200) to (-85, 200), giving (-85, 228.8).
        Vector2 Mid(int a, int b) => new Vector2(SlotX[a % 3] + SlotX[b % 3], SlotY[a / 3] + SlotY[b / 3]) / 2 + new Vector2(0, 28.8f);
        // A step with a target follows that object; one without a target uses the fixed point at;
        // r is the circle's radius.
        var steps = new (Step step, string key, Transform target, Vector2 at, float r)[]
        {
            (Step.Add_One, "guide-1", btnBuy.transform, default, 90), (Step.Add_Two, "guide-2", btnBuy.transform, default, 90),
            (Step.Merge, "guide-3", null, Mid(0, 1), 150), (Step.ClaimCoin, "guide-4", null, new(0, -280), 120),
            (Step.Move, "guide-5", null, Mid(0, 3), 150), (Step.Add_Three, "guide-6", btnBuy.transform, default, 90),
            (Step.Add_Four, "guide-7", btnBuy.transform, default, 90), (Step.TapDrone, "guide-8", drone.transform, default, 100),
            (Step.GetDroneReward, null, null, new(-150, -250), 110),
        };
        foreach (var s in steps)
        {
            // Targeted steps start at the target's current canvas point; later, Guide.center reads
            // the target itself.
            var at = s.target ? (Vector2)c.InverseTransformPoint(s.target.position) : s.at;
            // The node spans the circle's diameter, e.g. 300 by 300 for Merge's radius of 150.
            var node = B.Node(s.step.ToString(), guide.transform, at.x, at.y, 2 * s.r, 2 * s.r);
            // Captions sit 30 above the circle's top, e.g. y 120 for radius 90; GetDroneReward has
            // no caption.
            if (s.key != null) I18n(s.key, node.transform, 0, s.r + 30);
            // Without a target the Guide points at its own node, so its center is the step's fixed
            // point.
            Set(node.AddComponent<Guide>(), "step", s.step, "target", s.target ? s.target : node.transform, "radius", s.r);
            node.SetActive(false);
        }

        B.Node("GlobalMask", c).AddComponent<GlobalMask>();
        var toast = B.Node("UIToast", c, 0, 0, 640, 400).AddComponent<UIToast>();
        // The toast body sits 60 above centre, with its own CanvasGroup.
        var root = B.Img("root", toast.transform, 0, 60, 520, 60, false);
        root.gameObject.AddComponent<CanvasGroup>();
        Set(toast, "root", root.rectTransform, "lbl", B.Label("lbl", root.transform, 0, 0, "", 500, 50));
        B.Label("FPS", c, 250, 470, "", 120).gameObject.AddComponent<FPS>();
        // The canvas comes last, so the event system, AudioPlayer and CrossFunction are active
        // before anything under the canvas wakes.
        return new[] { es, audio, cross, cv };
    }

    static GameObject Root(string name, bool ui = false)
    {
        var go = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        go.SetActive(false);
        return go;
    }

    static void Set(Component c, params object[] kv)
    {
        // Arguments go in name, value pairs; an odd count makes kv[i + 1] read past the end and
        // throw.
        for (var i = 0; i < kv.Length; i += 2) B.Set(c, (string)kv[i], kv[i + 1]);
    }

    // A label named by its i18n key, with the English text the scene file would carry.
    static Text I18n(string key, Transform parent, float x, float y)
    {
        // The label is named by the key and starts with its row's en_US text.
        var t = B.Label(key, parent, x, y, DB_i18n.getRow(key).en_US, 300);
        t.gameObject.AddComponent<i18n>();
        return t;
    }

    // An Animator whose one clip sends the given (method, time) events.
    public static Animator Anim(GameObject go, string clip, float length, params object[] events)
    {
        var a = go.AddComponent<Animator>();
        // Events come in name, time pairs; halving the length drops an unpaired trailing item.
        var ev = new AnimationEvent[events.Length / 2];
        // Convert.ToSingle also takes int times, such as the drone's 9 and 10.
        for (var i = 0; i < ev.Length; i++) ev[i] = new AnimationEvent { functionName = (string)events[2 * i], time = System.Convert.ToSingle(events[2 * i + 1]) };
        // This clip is the controller's only one, so it is the clips[0] that Utils.PlayAnimation
        // restarts.
        a.runtimeAnimatorController = new RuntimeAnimatorController { animationClips = new[] { new AnimationClip { name = clip, length = length, wrapMode = WrapMode.Once, events = ev } } };
        return a;
    }
}
