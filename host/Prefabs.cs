// The prefabs as their prefab files would hold them: panels, list rows, board pieces, effects and placeholder armatures.
using System.Collections.Generic;
using System.Linq;
using DragonBones;
using UnityEngine;
using UnityEngine.UI;

static class Prefabs
{
    static readonly Dictionary<string, GameObject> ByName = new Dictionary<string, GameObject>();

    // A prefab by its name, for the scene's fields.
    public static GameObject Get(string name) => ByName[name];

    public static void BuildAll()
    {
        Board();
        Panels();
        // Art: one placeholder armature per plant and animal prefab, with the animations the code plays.
        IEnumerable<string> Attacks(DB_plant.Item r) => r.shootPos.Split(',').Length / 2 is var n && n > 1 ? Enumerable.Range(1, n).Select(i => "GongJi_" + i) : new[] { "GongJi" };
        foreach (var g in DB_plant.data.Values.Select(r => new DB_plant.Item(r)).GroupBy(r => r.prefab))
            Arm(g.Key, "prefab/Heroes/" + g.Key, g.SelectMany(Attacks).Distinct().Select(a => (a, .4f, .2f)).Prepend(("DaiJi", 1f, 0f)).ToArray());
        foreach (var p in DB_animal.data.Values.Select(r => new DB_animal.Item(r).prefab).Distinct())
            Arm(p, "prefab/Enemies/" + p, ("YiDong", 1f, 0f));
    }

    static void Board()
    {
        // The slot's canvas sorts with the main one (no override), so a pot's raycaster puts it above the drag layer.
        var hb = Root("HeroBase", null, 150, 150);
        var t = hb.transform;
        var canvas = hb.AddComponent<Canvas>();
        hb.AddComponent<CanvasGroup>();
        var hero = hb.AddComponent<HeroBase>();
        var breathing = B.Img("breathing", t, 0, 0, 150, 150, false).gameObject;
        Scene.Anim(breathing, "breathing", 1).runtimeAnimatorController.animationClips[0].wrapMode = WrapMode.Loop;
        breathing.SetActive(false);
        var angry = B.Img("fxAngry", t, 0, 0, 150, 150, false).gameObject;
        angry.SetActive(false);
        Set(hero, "breathingNode", breathing, "container", B.Node("container", t, 0, 0, 150, 150), "fxContainer", B.Node("fxContainer", t),
            "fxAngry", angry, "textLevel", B.Label("textLevel", t, 0, -60, "", 100), "canvas", canvas, "rTransform", t);

        var eb = Root("EnemyBase");
        eb.AddComponent<Canvas>();
        var container = B.Node("container", eb.transform);
        var bar = B.Img("HPBar", eb.transform, 0, 120, 76, 12, false).transform;
        var mask = (RectTransform)B.Node("mask", bar, -36, 0, Enemy.HPBarWidth, 8).transform;
        mask.pivot = new Vector2(0, .5f);
        B.Fill("fill", mask).AddComponent<Image>().raycastTarget = false;
        Set(eb.AddComponent<Enemy>(), "container", container, "maskNode", mask.gameObject,
            "effectMaterials", new[] { "freeze", "slow" }.Select(n => new Material(Shader.Find("UI/Default")) { name = n }).ToArray());

        var grid = Root("Grid", null, 150, 120);
        grid.AddComponent<Image>();
        var gc = Set(grid.AddComponent<Grid>(), "coinText", B.Label("coinText", grid.transform, 0, -35, "", 140));
        B.Wire(grid.AddComponent<Button>(), gc, "unlock");

        foreach (var (n, type) in new[] { ("DirectBullet", typeof(DirectBullet)), ("ArrowBullet", typeof(ArrowBullet)) })
        {
            var b = Root(n, null, 20, 20);
            B.Img("img", b.transform, 0, 0, 20, 20, false).gameObject.AddComponent<TrailRenderer>();
            b.AddComponent(type);
        }

        // Pots: a tap opens them; the open clip ends with OnAnimationOver. UINewItem loads them from prefab/Others/.
        for (var i = 1; i <= 3; i++)
        {
            var p = Root("HuaPen" + i, "prefab/Others/HuaPen" + i, 120, 120);
            p.AddComponent<Image>();
            Scene.Anim(p, "open", .5f, "OnAnimationOver", .5f).enabled = false;
            B.Wire(p.AddComponent<Button>(), p.AddComponent<Pot>(), "openGift", false);
        }

        foreach (var n in new[] { "fxBoom", "fxMerge", "fxShouJi", "fxCrit", "fxStunned" }) Arm(n, null, ("newAnimation", .5f, 0f));
        ByName["fxShouJi"].AddComponent<Canvas>();
        B.Label("Text", Root("fxDeadCoin", null, 200, 50).transform, 0, 0, "", 200, 50);
    }

    static void Panels()
    {
        // Shop: a recycling list of plant rows.
        var shopRow = Row("UIShopItem", 150);
        var si = shopRow.AddComponent<UIShopItem>();
        var t = shopRow.transform;
        var btn = B.Btn("btn", t, 210, -10, 160, 80, si, "OnTapBuy");
        var btnMask = B.Img("btnMask", btn.transform, 0, 0, 160, 80, false);
        btnMask.gameObject.SetActive(false);
        var goLock = B.Img("lock", t, 210, -10, 160, 80, false).gameObject;
        var flagFree = B.Node("flagFree", t, 210, 52, 160, 40);
        Key("flag-free", flagFree.transform, 0, 0, 160);
        Set(si, "imgBg", B.Img("imgBg", t, -220, 0, 130, 130, false), "lblLv", B.Label("lblLv", t, -270, 55, "", 60),
            "lblName", B.Label("lblName", t, -20, 50, "", 260), "lblATK", B.Label("lblATK", t, -20, 18, "", 260),
            "lblSPD", B.Label("lblSPD", t, -20, -14, "", 260), "lblSkill", B.Label("lblSkill", t, -20, -46, "", 260),
            "btn", btn, "imgBtn", btn.GetComponent<Image>(), "lblPrice", B.Label("lblPrice", btn.transform, 0, 0, "", 150), "btnMask", btnMask,
            "goLock", goLock, "lblLock", B.Label("lblLock", goLock.transform, 30, 0, "", 80), "imageHead", B.Img("imageHead", goLock.transform, -40, 0, 60, 60, false),
            "flagFree", flagFree, "bgSprites", Sprs("bg1", "bg2", "bg3"), "btnSprites", Sprs("btnNone", "btnCoin", "btnAD", "btnGem"));
        var shop = Panel<UIShop>("UIShop", "shop-title");
        Set(shop, "itemView", List(shop.transform, -30, 900, shopRow));

        // Spin: six prizes counter-clockwise from the top pointer, each facing out (turning -60° x i lands prize i upright), 24 lamps made from the first, ad and gem spins.
        var spin = Panel<UISpin>("UISpin", "spin-title");
        t = spin.transform;
        var wheel = B.Img("wheel", t, 0, 100, 500, 500, false).transform;
        var prizes = B.Node("prizes", wheel, 0, 0, 500, 500).transform;
        for (var i = 0; i < 6; i++)
        {
            var a = Mathf.PI / 2 + i * Mathf.PI / 3;
            var prize = B.Node(i.ToString(), prizes, 160 * Mathf.Cos(a), 160 * Mathf.Sin(a), 120, 120).transform;
            prize.localEulerAngles = new Vector3(0, 0, 60 * i);
            B.Img("Image", prize, 0, 10, 80, 80, false);
            B.Label("Text", prize, 0, -45, "", 120);
        }
        var lamps = B.Node("lamps", t, 0, 100, 560, 560).transform;
        B.Img("lamp", lamps, 0, 270, 30, 30, false);
        Set(spin, "trWheel", wheel, "trPrizes", prizes, "trLamps", lamps, "trPointer", B.Img("pointer", t, 0, 380, 60, 80, false).transform,
            "btnAD", Btn("btnAD", t, -150, -310, spin, "OnTapAD", "AD"), "txtAD", B.Label("txtAD", t, -150, -380, "", 120),
            "btnGem", Btn("btnGem", t, 150, -310, spin, "OnTapGem", "5"), "txtADTime", B.Label("txtADTime", t, 0, -440, "", 400));
        Sprites(spin, "sprCoin", "sprGem", "sprAngry", "sprPot", "sprLamp1", "sprLamp2");

        // Quests: daily quest rows and achievement rows, each list laid out top-down.
        var qr = Root("UIQuestItem", null, 600, 84);
        var qi = qr.AddComponent<UIQuestItem>();
        Claimable(qi, "OnTapClaim");
        t = qr.transform;
        Set(qi, "imgIcon", B.Img("imgIcon", t, -255, 0, 64, 64, false), "imgReward", B.Img("imgReward", t, 115, 0, 40, 40, false));
        Sprites(qi, "sprLogin", "sprMerge", "sprWin", "sprAD", "sprGemsBtn", "sprGemsReward");
        var ar = Root("UIAchievementItem", null, 600, 84);
        Claimable(ar.AddComponent<UIAchievementItem>(), "OnClaim");
        var quest = Panel<UIQuest>("UIQuest", null);
        t = quest.transform;
        Set(quest, "titleQuest", Key("mission-title-daily-quests", t, 0, 440).gameObject, "containerQuest", Rows("containerQuest", t, 410),
            "titleAchievement", Key("mission-title-achievements", t, 0, 20).gameObject, "containerAchievement", Rows("containerAchievement", t, -10),
            "pbQuestItem", qr, "pbAchievementItem", ar);

        // Rank: the list of players and the own row below it.
        var rank = Panel<UIRank>("UIRank", "rank-title");
        var rankRow = Row("UIRankItem", 110);
        RankItem(rankRow);
        Set(rank, "pbItem", rankRow, "itemView", List(rank.transform, 10, 740, rankRow),
            "myRankItem", RankItem(B.Node("myRankItem", rank.transform, 0, -440, 600, 110)));

        // Settings: sound and music toggles showing "on" or "off", the nickname and the version.
        var set = Panel<UISettings>("UISettings", "info-title");
        t = set.transform;
        Button Toggle(string name, string key, float y)
        {
            var b = B.Btn(name, t, 0, y, 360, 90);
            Key(key, b.transform, -80, 0, 150);
            foreach (var s in new[] { "on", "off" }) Key("info-" + s, B.Node(s, b.transform, 100, 0, 100, 60).transform, 0, 0, 100);
            return b;
        }
        Set(set, "txtName", B.Label("txtName", t, 0, 300, "", 400), "btnSound", Toggle("btnSound", "info-sound", 150),
            "btnMusic", Toggle("btnMusic", "info-music", 30), "txtVer", B.Label("txtVer", t, 0, -100, "", 300));

        var off = Panel<UIOffline>("UIOffline", "offline-title");
        t = off.transform;
        Key("offline-you-earned", t, 0, 200);
        Set(off, "lblCoins", B.Label("lblCoins", t, 0, 130, "", 400));
        Btn("btnAD", t, -150, -100, off, "OnTapAD", "offline-getx2");
        Btn("btnGem", t, 150, -100, off, "OnTapGem", "offline-getx3");

        // Boss win and loss: the same script, a 5 s count that claims by itself.
        foreach (var (n, title) in new[] { ("UIBossWin", "win"), ("UIBossLose", "lose") })
        {
            var bw = Panel<UIBossWin>(n, title, false);
            t = bw.transform;
            Set(bw, "lblCoin", B.Label("lblCoin", t, 0, 100, "", 400), "lblCounting", B.Label("lblCounting", t, 0, 0, "", 200));
            Btn("btnClaim", t, 0, -150, bw, "OnTapClaim", "btn-claim");
        }

        var nh = Panel<UINewHero>("UINewHero", "newPlant-title", false);
        t = nh.transform;
        Key("newPlant-next", t, 220, 110, 150);
        Set(nh, "armatureNode", B.Node("armatureNode", t, 0, 220, 200, 200).transform, "armatureNodeNxt", B.Node("armatureNodeNxt", t, 220, 190, 100, 100).transform,
            "lblLevel", B.Label("lblLevel", t, 0, 60, "", 300), "lblName", B.Label("lblName", t, 0, 20, "", 300),
            "lblCoins", B.Label("lblCoins", B.Node("coins", t, 0, -60, 300, 50).transform, 0, 0, "", 300),
            "lblGems", B.Label("lblGems", B.Node("gems", t, 0, -120, 300, 50).transform, 0, 0, "", 300));
        Btn("btnClaim", t, 0, -280, nh, "OnTapClaim", "btn-claim");

        var ni = Panel<UINewItem>("UINewItem", "newItem-title", false);
        t = ni.transform;
        var content = B.Node("content", t, 0, 150, 300, 300).transform;
        Set(ni, "content", content, "icon", B.Img("icon", content, 0, 0, 150, 150, false), "lblName", B.Label("lblName", t, 0, -60, "", 300),
            "iconSprites", Sprs("coin", "gem", "angry", "superPot", "hero"));
        Btn("btnClaim", t, 0, -250, ni, "OnTapClaim", "btn-claim");

        // Angry: the remaining time as a bar of up to 580 and a label; ad or 3 gems add 30 s.
        var ang = Panel<UIAngry>("UIAngry", "angry-title");
        t = ang.transform;
        Key("angry-speedx2", t, 0, 250);
        var barBg = B.Img("bar", t, 0, 120, 590, 55, false).transform;
        var fill = B.Img("progressBar", barBg, -290, 0, 0, 45, false).rectTransform;
        fill.pivot = new Vector2(0, .5f);
        Key("angry-add-another30", t, 0, 40, 400);
        Set(ang, "progressBar", fill.gameObject, "angryTime", B.Label("angryTime", t, 0, 190, "", 200));
        Btn("btnAD", t, -150, -100, ang, "onTapAds", "AD");
        Btn("btnGem", t, 150, -100, ang, "onTapGem", "3");

        // Drone bonus: the drone with its pot, ad or 3 gems for 4 super pots, a tap-to-close that fades in.
        var uav = Panel<UIUAVBonus>("UIUAVBonus", "uavBonus-title", false);
        t = uav.transform;
        var drone = B.Img("uav", t, 0, 53, 300, 200, false).gameObject;
        var adBtn = B.Btn("adBtn", t, -150, -250, 220, 90, uav, "onTapAds");
        B.Img("adIcon", adBtn.transform, -80, 0, 50, 50, false);
        B.Label("Text", adBtn.transform, 20, 0, "x4", 150);
        var close = Btn("tapToClose", t, 0, -420, uav, "OnTapBtnClose", "tap-to-close", 400, 70);
        close.gameObject.AddComponent<CanvasGroup>();
        Set(uav, "uav", drone, "flowerPot", B.Img("flowerPot", drone.transform, 0, -90, 100, 100, false).gameObject, "adBtn", adBtn, "tapToCloseBtn", close);
        Btn("btnGem", t, 150, -250, uav, "onTapGem", "3");

        // Ratings: five stars (taps handled by the script), rate or no.
        var rat = Panel<UIRatings>("UIRatings", null, false);
        t = rat.transform;
        var stars = B.Node("stars", t, 0, 40, 500, 100);
        Scene.Anim(stars, "stars", 1).enabled = false;
        var yes = Btn("btnYes", t, 0, -150, rat, "OnTapRate", "btn-rate-now");
        Set(rat, "txtRateUs", Key("tap-to-star", t, 0, 300, 560), "txtDesc", B.Label("txtDesc", t, 0, 180, "", 560, 150),
            "stars", Enumerable.Range(0, 5).Select(i => B.Img("star", stars.transform, -200 + 100 * i, 0, 80, 80)).ToArray(),
            "starSprs", Sprs("starOff", "starOn"), "animator", stars.GetComponent<Animator>(), "txtBtnYes", yes.GetComponentInChildren<Text>(true));
        Btn("btnNo", t, 0, -270, rat, "OnTapNO", "btn-nothanks");
    }

    // A prefab root under the inactive holder (nothing runs while it is built), kept by name and at its path.
    static GameObject Root(string name, string path = null, float w = 100, float h = 100) =>
        ByName[name] = B.Prefab(B.Node(name, null, 0, 0, w, h), path);

    // A panel under prefab/UI/: fills its parent, "mask" its opaque background catching taps, a title, a close button.
    static T Panel<T>(string name, string title, bool close = true) where T : UIBase
    {
        var go = B.Prefab(B.Fill(name, null), "prefab/UI/" + name);
        B.Fill("mask", go.transform).AddComponent<Image>();
        var ui = go.AddComponent<T>();
        if (title != null) Key(title, go.transform, 0, 440);
        if (close) Set(ui, "btnClose", B.Btn("btnClose", go.transform, 270, 500, 80, 80, ui, "OnTapBtnClose"));
        return ui;
    }

    // A recycled list row: ItemView places rows from the content's bottom edge.
    static GameObject Row(string name, float h)
    {
        var rt = (RectTransform)Root(name, null, 600, h).transform;
        rt.anchorMin = rt.anchorMax = rt.pivot = new Vector2(.5f, 0);
        return rt.gameObject;
    }

    // A vertical scroll view (viewport clipping taps, content hanging from the top) driven by ItemView.
    static ItemView List(Transform parent, float y, float h, GameObject row)
    {
        var sr = B.Node("list", parent, 0, y, 600, h).AddComponent<ScrollRect>();
        var vp = B.Fill("viewport", sr.transform);
        vp.AddComponent<Image>();
        vp.AddComponent<RectMask2D>();
        var ct = (RectTransform)B.Node("content", vp.transform, 0, 0, 600, 0).transform;
        ct.anchorMin = ct.anchorMax = ct.pivot = new Vector2(.5f, 1);
        sr.content = ct;
        sr.viewport = (RectTransform)vp.transform;
        sr.horizontal = false;
        return Set(sr.gameObject.AddComponent<ItemView>(), "itemPrefab", row);
    }

    static Transform Rows(string name, Transform parent, float top)
    {
        var go = B.Node(name, parent, 0, top, 600, 0);
        go.AddComponent<Rows>();
        return go.transform;
    }

    // The parts quest and achievement rows share: description, reward, progress, the claim button and its effects.
    static void Claimable(Component item, string claim)
    {
        var t = item.transform;
        var bar = B.Img("progressBar", t, -70, -18, 280, 20, false);
        Set(item, "lblDesc", B.Label("lblDesc", t, -70, 20, "", 280), "lblReward", B.Label("lblReward", t, 170, 0, "", 80),
            "progressBar", bar.gameObject.AddComponent<Scrollbar>(), "lblProgress", B.Label("lblProgress", bar.transform, 0, 0, "", 280),
            "aniClaimable", B.Node("aniClaimable", t, 250, 0, 90, 60), "particlesClaimable", B.Node("particlesClaimable", t, 250, 0, 90, 60),
            "imgBtn", Btn("imgBtn", t, 250, 0, item, claim, "btn-claim", 90, 60).GetComponent<Image>());
    }

    static UIRankItem RankItem(GameObject go)
    {
        var t = go.transform;
        var it = go.AddComponent<UIRankItem>();
        var bg = B.Img("imgBg", t, 0, 0, 600, 110, false);
        var flag = B.Img("imgFlag", t, -250, 0, 60, 60, false);
        var bar = B.Img("progressBar", t, 210, -20, 160, 20, false);
        Set(it, "imgBg", bg, "imgFlag", flag, "txtRank", B.Label("txtRank", flag.transform, 0, 0, "", 60),
            "imgHero", B.Img("imgHero", t, -160, 0, 80, 80, false), "txtName", B.Label("txtName", t, 0, 25, "", 200),
            "txtStage", B.Label("txtStage", t, 0, -20, "", 200), "txtLv1", B.Label("txtLv1", t, 170, 25, "", 80), "txtLv2", B.Label("txtLv2", t, 250, 25, "", 80),
            "progressBar", bar.gameObject.AddComponent<Scrollbar>(), "txtProgress", B.Label("txtProgress", bar.transform, 0, 0, "", 160));
        Sprites(it, "bg1", "bg2", "bg3", "bg4", "bgMe", "flag1", "flag2", "flag3", "flag4", "flagMe");
        return it;
    }

    // A button with a label: an i18n key's text, or plain text.
    static Button Btn(string name, Transform parent, float x, float y, Component target, string method, string label, float w = 220, float h = 90)
    {
        var b = B.Btn(name, parent, x, y, w, h, target, method);
        if (DB_i18n.getRow(label) != null) Key(label, b.transform, 0, 0, w);
        else B.Label("Text", b.transform, 0, 0, label, w);
        return b;
    }

    // A label named by its i18n key, carrying the English text and the i18n component.
    static Text Key(string key, Transform parent, float x, float y, float w = 300)
    {
        var t = B.Label(key, parent, x, y, DB_i18n.getRow(key).en_US, w);
        t.gameObject.AddComponent<i18n>();
        return t;
    }

    // A placeholder armature: "Armature" (at DragonBones' scale 100) with one display and the given (name, duration, "A" event time) animations.
    static void Arm(string name, string path, params (string n, float d, float a)[] anims)
    {
        var arm = B.Node("Armature", Root(name, path, 150, 150).transform, 0, 0, 1, 1);
        arm.transform.localScale = new Vector3(100, 100, 1);
        arm.AddComponent<UnityArmatureComponent>().animations = anims.Select(a => new ArmatureAnimation
        {
            name = a.n, duration = a.d,
            frameEvents = a.a > 0 ? new List<ArmatureFrameEvent> { new ArmatureFrameEvent { name = "A", time = a.a } } : new List<ArmatureFrameEvent>(),
        }).ToList();
        B.Node("display", arm.transform, 0, 0, 1, 1).AddComponent<UnityUGUIDisplay>();
    }

    static T Set<T>(T c, params object[] kv) where T : Component
    {
        for (var i = 0; i < kv.Length; i += 2) B.Set(c, (string)kv[i], kv[i + 1]);
        return c;
    }

    // Sprite fields named after their art.
    static void Sprites(Component c, params string[] fields)
    {
        foreach (var f in fields) B.Set(c, f, Sprs(f)[0]);
    }

    static Sprite[] Sprs(params string[] names) => names.Select(n =>
    {
        var s = Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), new Vector2(.5f, .5f));
        s.name = n;
        return s;
    }).ToArray();
}

// Stands in for the prefab's vertical layout group: the active children one under another, from the top.
class Rows : MonoBehaviour
{
    public float step = 90;

    void LateUpdate()
    {
        var i = 0;
        foreach (RectTransform c in transform)
            if (c.gameObject.activeSelf) c.anchoredPosition = new Vector2(0, -step * (i++ + .5f));
    }
}
