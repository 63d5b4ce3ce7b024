/*
 * Drives the home screen. Awake picks the UI scale from the screen shape, initialises the shared
 * Context, GameData and RankData state, hooks event-center events to label refresh methods, and
 * starts analytics. Start refreshes every label, applies offline earnings and pot drops, and
 * subscribes to hero-unlock and rank events. Panels load from Resources under prefab/UI, either
 * through a promise (LoadAndShowUI) or a coroutine (LoadUIPrefab), and are parented to the
 * container or this transform. Coin and gem labels can count up in steps, and a hidden GM panel is
 * toggled by rapid taps.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using LitJson;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using RSG;

public class UIHome : MonoBehaviour
{
    /// <summary>
    /// Singleton set in Awake. Other classes such as UINewHero reach the home screen through it, so
    /// it is usable only after this Awake has run.
    /// </summary>
    public static UIHome inst;
    // 高度适配
    [NonSerialized] public Canvas canvas;

    void Awake()
    {
        canvas = GetComponentInParent<Canvas>();
        // Screens wider than the threshold match height, and UIScale becomes 1136 over screen
        // height, e.g. a 2272-pixel-tall screen gives 0.5. Narrower screens keep the scaler's
        // setting and use 640 over width, e.g. 1280 wide gives 0.5.
        if ((float)Screen.width / Screen.height > 0.56426054f)
        {
            canvas.GetComponent<CanvasScaler>().matchWidthOrHeight = 1;
            Constant.UIScale = 1136f / Screen.height;
            Debug.Log("height adjust");
        }
        else
        {
            Constant.UIScale = 640f / Screen.width;
            Debug.Log("width adjust");
        }

        // inst is assigned before the data classes initialise, and the event handlers below are
        // attached only after Context.Init has run.
        inst = this;
        Context.Init();
        GameData.Init();
        RankData.InitUid();

        Context.eventCenter.coinsUpdateEvent1 += UpdateCoins;
        Context.eventCenter.gemsUpdateEvent1 += UpdateGems;
        Context.eventCenter.shopADCDBeginEvent += UpdateShopFlag;
        Context.eventCenter.shopADCDOverEvent += UpdateShopFlag;
        Context.eventCenter.updateRedDotEvent += UpdateQuestTag;

        SdkFenvaDex.GetInstance().Init();
        OnSDKInit();

        // The channel is chosen once, from whether Context reports a new player, and is then
        // persisted. Later launches report the same channel even after the player is no longer
        // new.
        var channel = "";
        if (PlayerPrefs.HasKey("channel"))
        {
            channel = PlayerPrefs.GetString("channel");
        }
        else
        {
            channel = Context.playerType == PlayerType.new_player ? "new" : "default";
            PlayerPrefs.SetString("channel", channel);
        }
        TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID", channel);
        TDGAAccount.SetAccount(TalkingDataGA.GetDeviceId());
        Debug.Log("channel:" + channel);
    }

    public void UpdateBtnsActivation()
    {
        goAddGems.SetActive(Context.supportIAP);
        btnSubs.gameObject.SetActive(Context.supportSubs);
    }

    private void OnSDKInit()
    {
        // 以gt_init_info为待办事项的eventID
        var eventID = "gt_init_info";
        // Reports the current gem balance and the persistent uid as role_id, then sends a separate
        // login event with no parameters.
        var kvs = new Dictionary<string, object>();
        kvs.Add("coin_type", "gem");
        kvs.Add("coin_left", GameData.myGems);
        kvs.Add("role_id", Context.persistent.uid);// 统一用uuid
        Context.LogEvent(eventID, kvs);
        Context.LogEvent("gt_log_in");
    }

    void Start()
    {
        // Labels and badge flags are set once from current data before offline rewards are
        // applied.
        SetupGM();

        UpdateSuggestHeroAndPrice();
        UpdateBtnsActivation();
        UpdateCoins();
        UpdateGems();
        // At launch the label shows wave 1 of the saved level.
        UpdateLevel(1);
        UpdateShopFlag();
        UpdateSpinFlag();
        UpdateQuestTag();

        CheckOfflineEarnings();
        dropOfflinePots();

        // On each hero unlock the UINewHero panel is parented to this transform rather than the
        // container. The suggested hero, its price and the purchase buttons are then refreshed.
        Context.eventCenter.unlockNewHeroEvent += (id) => { LoadAndShowUI("UINewHero", transform as RectTransform).Then(pnl => pnl.GetComponent<UINewHero>().Setup(id)); UpdateSuggestHeroAndPrice(); UpdateBtnsActivation(); };
        // The rank label starts empty, so the first rank update differs from it and plays the
        // pulse: scale to 1.4 in 0.1 s, then back to 1 in 0.1 s. An unchanged rank skips the
        // tween.
        lblRank.text = "";
        Context.eventCenter.rankUpdatedEvent += () =>
        {
            if (lblRank.text != RankData.myRank.rank.ToString())
            {
                lblRank.text = RankData.myRank.rank.ToString();
                var seq = DOTween.Sequence();
                seq.Append(lblRank.transform.DOScale(new Vector3(1.4f, 1.4f, 1.4f), 0.1f));
                seq.Append(lblRank.transform.DOScale(new Vector3(1f, 1f, 1f), 0.1f));
            }
        };
        RankData.TryUpdateAndPull();
        // Local alarms are scheduled now and again five seconds later through
        // UpdateLocalAlarmsLater.
        Native.UpdateLocalAlarms();
        StartCoroutine(UpdateLocalAlarmsLater());
    }
    IEnumerator UpdateLocalAlarmsLater()
    {
        yield return new WaitForSeconds(5);
        Native.UpdateLocalAlarms();
    }
    /// <summary>
    /// Shows the quest badge while any quest or achievement can be claimed. It also runs on every
    /// red-dot event hooked in Awake.
    /// </summary>
    void UpdateQuestTag()
    {
        tagQuest.SetActive(QuestData.HasQuestOrAchievementClaimable());
    }

    /// <summary>
    /// Context.offlineTime is divided by 60 and truncated to whole minutes for GetOfflineEarnings.
    /// Only absences over 70 seconds with earnings above zero open the UIOffline panel; otherwise
    /// the earnings, possibly zero, are added at once. E.g. 600 s gives 10 minutes and shows the
    /// panel, while 50 s adds its earnings silently.
    /// </summary>
    void CheckOfflineEarnings()
    {
        var minutes = Context.offlineTime / 60.0;
        Debug.Log("offline mins " + minutes);
        var earnings = GameData.GetOfflineEarnings((int)(minutes));
        if (earnings > 0 && minutes > 70f / 60)
        {
            LoadAndShowUI("UIOffline").Then(pnl => pnl.GetComponent<UIOffline>().Setup(earnings));
        }
        else
        {
            GameData.AddCoins(earnings);
        }
    }
        
    /// <summary>
    /// Drops one pot per giftPlantInterval of offline time, with offlineTime multiplied by 1000
    /// before the division, capped by the number of empty slots (heroIDs equal to 0). E.g. 300 s
    /// offline with an interval of 60000 gives 5, and 3 empty slots limit this to 3 drops at 0, 0.1
    /// and 0.2 s.
    /// </summary>
    void dropOfflinePots()
    {
        //Check plants and pots
        var curCouldDrop = Math.Floor(Context.offlineTime * 1000 / Constant.giftPlantInterval);
        var vacantPlaceCnt = Context.persistent.heroIDs.Where(v => v == 0).ToArray().Length;
        var curDrop = Math.Min(curCouldDrop, vacantPlaceCnt);
        print("count:" + curDrop);
        for (int i = 0; i < curDrop; i++)
        {
            // IsPlaceEnough is checked while the drops are being scheduled, before any delayed
            // drop has run.
            if (!GameData.IsPlaceEnough()) break;
            UtilComponent.SetTimeout(0.1f * i, () => HeroMgr.dropPot());
        }
    }

    bool _loadingUI = false;
    /// <summary>
    /// Loads prefab/UI/&lt;pbName&gt; through UtilComponent and parents the instance to the given
    /// parent, or to the container when none is given. It resets the scale and zeroes the offsets
    /// so the rect fills its anchors, then resolves the promise with the instance; callers add
    /// setup with Then.
    /// </summary>
    public IPromise<GameObject> LoadAndShowUI(string pbName, RectTransform parent = null)
    {
        _loadingUI = true;
        var p = new Promise<GameObject>();
        UtilComponent.LoadResource<GameObject>("prefab/UI/" + pbName, pb =>
        {
            _loadingUI = false;
            var rt = Instantiate(pb).transform as RectTransform;
            rt.SetParent(parent ? parent : container);
            rt.SetScale(1);
            rt.offsetMin = new Vector2(0, 0);
            rt.offsetMax = new Vector2(0, 0);
            p.Resolve(rt.gameObject);
        });
        return p;
    }

    /// <summary>
    /// Returns the first direct child of the container that carries T. Failing that, it checks
    /// direct children of this transform, where LoadAndShowUI puts panels parented to this
    /// transform. Returns null when neither has one.
    /// </summary>
    public T GetUI<T>() where T: UIBase
    {
        T ui = null;
        foreach (Transform child in container.transform)
        {
            ui = child.GetComponent<T>();
            if (ui != null)
                break;
        }
        if (ui != null)
            return ui;
        foreach (Transform child in transform)
        {
            ui = child.GetComponent<T>();
            if (ui != null)
                break;
        }
        return ui;
    }


    //UI
    public Text lblCoins;
    public Text lblGems;
    public GameObject goAddGems;

    public Text lblLevelPrv, lblLevelCrt, lblLevelNxt, lblWave;
    public Text lblPrice;
    public Text lblRank;
    public Text angryTime;
    public Image imgHeroHead;
    public Button btnRank, btnQuest, btnSubs, btnBuy, btnSpin, btnAngry;
    public Text txtGmLevel;
    public GameObject droneContainer;
    public GameObject gestureNode;
    public GameObject btnBuyMask;
    # region 对局总结，关卡结算相关
    /// <summary>
    /// Reads the DB_level row keyed "&lt;level&gt;_&lt;wave&gt;" for the wave count. The next-level
    /// label shows level+1 only if a row "&lt;level+1&gt;_1" exists; otherwise it repeats the
    /// current level. E.g. level 5, wave 2 gives labels 4, 5, 6 and "2/" plus the row's waveCount.
    /// </summary>
    public void UpdateLevel(int wave)
    {
        int level = Context.persistent.level;
        var row = DB_level.getRow(level + "_" + wave);
        lblLevelPrv.text = (level - 1).ToString();
        lblLevelCrt.text = level.ToString();
        lblLevelNxt.text = (DB_level.getRow((level + 1) + "_1") != null ? (level + 1) : level).ToString();
        lblWave.text = wave + "/" + row.waveCount;
    }

    [SerializeField]
    Animator animatorBossComing;
    [SerializeField]
    Animator animatorClaimCoins;
    [SerializeField]
    Animator animatorClaimGems;
    [SerializeField]
    Animator animatorSuccess;
    [SerializeField]
    Animator animatorDefeated;
    #endregion

    /// <summary>
    /// The shop badge shows while a hero can be got by ad and the shop ad is not cooling down. It
    /// is re-run on both the cooldown begin and cooldown end events.
    /// </summary>
    public void UpdateShopFlag() { tagShop.SetActive(GameData.HasHeroByAD() && !GameData.ShopADInCD()); }
    public void UpdateSpinFlag() { tagSpin.SetActive(UISpin.HasADTimes()); }

    #region 顶部数值更新
    /// <summary>
    /// Caches the suggested hero's price so that UpdateCanBuy, run on each coin change, needs no
    /// lookup.
    /// </summary>
    System.Numerics.BigInteger _currentPrice;

    /// <summary>
    /// Fetches the suggested hero, caches its price and refreshes the buy button. It then loads the
    /// head sprite asynchronously, using the head name from the hero's DB_plant row.
    /// </summary>
    public void UpdateSuggestHeroAndPrice()
    {
        var suggested = GameData.GetSuggestHero();
        var price = _currentPrice = GameData.GetHeroPrice(suggested);
        lblPrice.text = GameData.Format(price);
        UpdateCanBuy();
        UtilComponent.LoadResource<Sprite>("head/" + DB_plant.getRow(suggested + "").head, spr => { imgHeroHead.sprite = spr; });
    }

    /// <summary>
    /// Does nothing while the cached price is still zero. buyBtnGreyTime records the moment the
    /// button goes from usable to unaffordable; staying unaffordable does not reset it. The mask
    /// mirrors the button state.
    /// </summary>
    public void UpdateCanBuy()
    {
        if (_currentPrice != 0)
        {
            var enough = GameData.myCoins >= _currentPrice;
            if (!enough && btnBuy.interactable)
            {
                GameData.buyBtnGreyTime = DateTime.Now;
            }
            btnBuy.interactable = enough;
            btnBuyMask.SetActive(!enough);
        }
    }
    #endregion
    #region 买英雄不弹出购买界面
    /// <summary>
    /// Buys with coins without opening a panel; id 0 means the suggested hero. It fails with a
    /// toast when no slot is vacant or coins fall short, checked in that order. On success the hero
    /// is placed in the found slot before the coins are spent.
    /// </summary>
    public static bool TryBuyHero(int id = 0)
    {
        id = (id != 0) ? id : GameData.GetSuggestHero();
        int index = GameData.findVacantPlace();
        if (index < 0)
        {
            UIToast.Show(Texts.NoSpaceForHero);
            return false;
        }
        var price = GameData.GetHeroPrice(id);
        if (GameData.myCoins < price)
        {
            UIToast.Show(Texts.NoCoins);
            return false;
        }
        else
        {
            HeroMgr.addNewHero(id, index);
            GameData.SpendCoins(price);
            GameData.OnBuyHero(id);
            return true;
        }
    }

    /// <summary>
    /// Resolves true only when the hero was granted, and skips the space check for ad purchases. A
    /// success drops the hero as a pot via tryDropPot3, recording it as bought when paid in coins
    /// and as got otherwise. Coin and gem paths resolve at once; the ad path resolves after the ad
    /// result.
    /// </summary>
    public static IPromise<bool> TryBuyHeroWithType(int id, GameData.PurchaseType type = GameData.PurchaseType.coin)
    {
        var p = new Promise<bool>();
        if (!GameData.IsPlaceEnough() && type != GameData.PurchaseType.ad)
        {
            UIToast.Show(Texts.NoSpaceForHero);
            p.Resolve(false);
            return p;
        }
        var OnOK = new Action<bool>(withCoin =>
        {
            GameData.tryDropPot3(1, id);
            if (withCoin) GameData.OnBuyHero(id); else GameData.OnGotHero(id);
        });
        switch (type)
        {
            case GameData.PurchaseType.coin:
                var price = GameData.GetHeroPrice(id);
                if (GameData.myCoins < price)
                {
                    UIToast.Show(Texts.NoCoins);
                    p.Resolve(false);
                }
                else
                {
                    GameData.SpendCoins(price);
                    OnOK(true);
                    p.Resolve(true);
                }
                break;
            case GameData.PurchaseType.ad:
                Context.TryShowRAD("buyPlantAtShop").Then(ok =>
                {
                    if (ok) OnOK(false);
                    p.Resolve(ok);
                });
                break;
            case GameData.PurchaseType.gem:
                if (GameData.SpendGems(DB_plant.getRow(id + "").gem, "shopBuy"))
                {
                    OnOK(false);
                    p.Resolve(true);
                }
                else
                {
                    p.Resolve(false);
                }
                
                break;
            // Any other purchase type resolves true without granting anything.
            default:
                p.Resolve(true);
                break;
        }
        return p;
    }
    #endregion

    #region 点按钮
    /// <summary>
    /// After a successful buy the suggested hero and price are refreshed, and an active guide
    /// checks whether this tap completed its step.
    /// </summary>
    public void onTapBuy()
    {
        var index = GameData.findVacantPlace();
        AudioPlayer.Click();
        if (TryBuyHero(0))
        {
            UpdateSuggestHeroAndPrice();
            if (GuideMgr.isActivating)
            {
                GuideMgr.checkStep();
            }
        }
    }
    #endregion 
    /// <summary>
    /// Panel openers go through LoadUIPrefab. Shop, settings, quest and rank return early while
    /// another such load is pending.
    /// </summary>
    public void OnTapShop() { if (_loadingUIPb) return; AudioPlayer.Click(); StartCoroutine(LoadUIPrefab("UIShop")); }
    [SerializeField]
    public RectTransform container;
    public Text txtABTest;
    public GameObject tagShop, tagSpin, tagQuest;
    public void OnTapAngry() { AudioPlayer.Click(); StartCoroutine(LoadUIPrefab("UIAngry")); }
    public void OnTapDrone() { AudioPlayer.Click(); StartCoroutine(LoadUIPrefab("UIUAVBonus")); }
    public void OnTapSpin() { AudioPlayer.Click(); StartCoroutine(LoadUIPrefab("UISpin")); }
    public void OnTapSettings()
    {
        if (_loadingUIPb) return;
        AudioPlayer.Click();
        // Settings opens only if no UISettings panel already exists as a child.
        if(GetUI<UISettings>() == null)
            StartCoroutine(LoadUIPrefab("UISettings"));
    }
    public void OnTapQuest()
    {
        if (_loadingUIPb) return;
        AudioPlayer.Click();
        StartCoroutine(LoadUIPrefab("UIQuest"));
    }
    public void OnTapRank()
    {
        if (_loadingUIPb) return;
        AudioPlayer.Click();
        if (!RankData.IsFunctionOpen()) { UIToast.Show(Texts.RankLocked); return; }
        StartCoroutine(LoadUIPrefab("UIRank"));
    }
    public AnimationCurve CurveBtnClose;

    bool _loadingUIPb = false;
    /// <summary>
    /// Waits for the asynchronous load of prefab/UI/&lt;name&gt;, then clears the pending flag. It
    /// instantiates the prefab under the container with position reset and zero offsets, and passes
    /// the instance to the optional callback.
    /// </summary>
    IEnumerator LoadUIPrefab(string name, Action<GameObject> callback = null)
    {
        _loadingUIPb = true;
        var req = Resources.LoadAsync("prefab/UI/" + name);
        yield return req;
        _loadingUIPb = false;
        var rt = Instantiate(Resources.Load<GameObject>("prefab/UI/" + name)).transform as RectTransform;
        rt.SetParent(container);
        rt.SetScale(1);
        rt.ResetPosition();
        rt.offsetMin = new Vector2(0, 0);
        rt.offsetMax = new Vector2(0, 0);
        callback?.Invoke(rt.gameObject);
    }

    #region 底部数值更新
    /// <summary>
    /// Advances the GameData and RankData timers each frame by the frame's delta time.
    /// </summary>
    void Update()
    {
        GameData.Update(Time.deltaTime);
        RankData.Update(Time.deltaTime);
    }

    /// <summary>
    /// -1 means there is no previous value, so the label is set immediately.
    /// </summary>
    public void UpdateCoins() { UpdateCoins(-1); }
    /// <summary>
    /// A running count-up is stopped first so two animations never write the label together. A
    /// non-negative before starts a count-up from before to the current coins. The buy button is
    /// re-checked in either case.
    /// </summary>
    public void UpdateCoins(System.Numerics.BigInteger before)
    {
        if (_updateCoinCoroutine != null) StopCoroutine(_updateCoinCoroutine);
        if (before < 0)
        {
            lblCoins.text = GameData.Format(GameData.myCoins);
        }
        else
        {
            _updateCoinCoroutine = _UpdateCoinsWithAnim(before, GameData.myCoins);
            StartCoroutine(_updateCoinCoroutine);
        }
        UpdateCanBuy();
    }
    IEnumerator _updateCoinCoroutine = null;

    /// <summary>
    /// Waits 1 s, then shows four intermediate values in steps of a fifth of the difference, 0.1 s
    /// apart. The last step sets the exact total, which absorbs the division remainder. E.g. 100 to
    /// 603 shows 200, 300, 400, 500, then 603.
    /// </summary>
    IEnumerator _UpdateCoinsWithAnim(System.Numerics.BigInteger before, System.Numerics.BigInteger after)
    {
        yield return new WaitForSeconds(1f);
        int n = 5;
        var inc = (after - before) / n;
        for (int i = 1; i < n; i++)
        {
            lblCoins.text = GameData.Format(before + inc * i);
            yield return new WaitForSeconds(0.1f);
        }
        lblCoins.text = GameData.Format(after);
    }

    /// <summary>
    /// Uses the same scheme as coins: a negative before sets the label at once, otherwise any
    /// running count-up is replaced by a new one.
    /// </summary>
    public void UpdateGems(int before = -1)
    {
        if (_updateGemsCoroutine != null) StopCoroutine(_updateGemsCoroutine);
        if (before < 0) lblGems.text = GameData.myGems.ToString();
        else
        {
            _updateGemsCoroutine = _UpdateGemsWithAnim(before, GameData.myGems);
            StartCoroutine(_updateGemsCoroutine);
        }
    }
    IEnumerator _updateGemsCoroutine = null;
    IEnumerator _UpdateGemsWithAnim(int before, int after)
    {
        yield return new WaitForSeconds(1f);
        int n = 5;
        int inc = (after - before) / n;
        for (int i = 1; i < n; i++)
        {
            lblGems.text = (before + inc * i).ToString();
            yield return new WaitForSeconds(0.1f);
        }
        lblGems.text = GameData.Format(after);
    }
    #endregion
    #region 小游戏动画播放
    /// <summary>
    /// Result panels are parented to this transform rather than the container and are set up once
    /// loaded.
    /// </summary>
    public void ShowUIBossWin(System.Numerics.BigInteger coins, Action callback) { LoadAndShowUI("UIBossWin", transform as RectTransform).Then(go => go.GetComponent<UIBossWin>().Setup(coins, callback)); }
    public void ShowUIBossLose(System.Numerics.BigInteger coins, Action callback) { LoadAndShowUI("UIBossLose", transform as RectTransform).Then(go => go.GetComponent<UIBossWin>().Setup(coins, callback)); }
    public void ShowNewItem(UINewItem.ItemType type, string desc, object data, string from) { LoadAndShowUI("UINewItem", transform as RectTransform).Then(go => go.GetComponent<UINewItem>().Setup(type, desc, data, from)); }
    /// <summary>
    /// During a boss level the angry button hides its icon child and shows the FX_Angry1 effect;
    /// onBossLevelEnd swaps them back.
    /// </summary>
    public void onBossLevelStart()
    {
        var btnImage = btnAngry.transform.Find("icon").gameObject;
        var btnEffect = btnAngry.transform.Find("FX_Angry1").gameObject;
        btnImage.SetActive(false);
        btnEffect.SetActive(true);
    }

    public void onBossLevelEnd()
    {
        var btnImage = btnAngry.transform.Find("icon").gameObject;
        var btnEffect = btnAngry.transform.Find("FX_Angry1").gameObject;
        btnImage.SetActive(true);
        btnEffect.SetActive(false);
    }

    public void ShowCoinsToClaim(System.Numerics.BigInteger amount, string from) { ShowNewItem(UINewItem.ItemType.coin, "x" + GameData.Format(amount), amount, from); }
    public void ShowGemsToClaim(int amount, string from) { ShowNewItem(UINewItem.ItemType.gem, "x" + amount, amount, from); }
    /// <summary>
    /// Each Play method shows its animator's object, plays it through Utils.PlayAnimation and hides
    /// the object again in the completion callback.
    /// </summary>
    public void PlayBossComing() { animatorBossComing.gameObject.SetActive(true); Utils.PlayAnimation(animatorBossComing, () => { animatorBossComing.gameObject.SetActive(false); }); }
    public void PlayClaimCoins() { animatorClaimCoins.gameObject.SetActive(true); Utils.PlayAnimation(animatorClaimCoins, () => { animatorClaimCoins.gameObject.SetActive(false); }); }
    public void PlayClaimGems() { animatorClaimGems.gameObject.SetActive(true); Utils.PlayAnimation(animatorClaimGems, () => { animatorClaimGems.gameObject.SetActive(false); }); }
    public void PlayLevelSuccess() { animatorSuccess.gameObject.SetActive(true); Utils.PlayAnimation(animatorSuccess, () => { animatorSuccess.gameObject.SetActive(false); }); }
    public void PlayLevelDefeated() { animatorDefeated.gameObject.SetActive(true); Utils.PlayAnimation(animatorDefeated, () => { animatorDefeated.gameObject.SetActive(false); }); }

    # endregion

    # region General Monkey Testing  
    /// <summary>
    /// Attaches a click trigger to the Image beside the coin label. Ten taps, each within 0.25 s of
    /// the last, toggle the bottom/GM panel, save the choice under PlayerPrefs key GM and mark the
    /// persistent data as GMed. Every tap restarts GMProtect, which clears the count after 0.25 s
    /// with no tap.
    /// </summary>
    public void SetupGM()
    {
        var btnGMOpen = lblCoins.transform.parent.Find("Image").gameObject;
        btnGMOpen.GetComponentInParent<Image>().raycastTarget = true;
        var trigger = btnGMOpen.AddComponent<EventTrigger>();
        var trigTapEntry = new EventTrigger.Entry();
        trigger.triggers.Add(trigTapEntry);
        trigTapEntry.eventID = EventTriggerType.PointerClick;

        // GMOpen is captured by both closures, so the tap handler and updateGMSwitch share one
        // value.
        bool GMOpen = PlayerPrefs.GetInt("GM", 0) > 0;
        var updateGMSwitch = new Action(() => transform.Find("bottom").Find("GM").gameObject.SetActive(GMOpen));
        updateGMSwitch();
        trigTapEntry.callback.AddListener((data) =>
        {
            if (++_gmTapped > 9){
                _gmTapped = 0;
                GMOpen = !GMOpen;
                PlayerPrefs.SetInt("GM", GMOpen ? 1 : 0);
                updateGMSwitch();
                Context.persistent.GMed = true;
            }
            if (_gmCoroutine != null) StopCoroutine(_gmCoroutine);
            StartCoroutine(_gmCoroutine = GMProtect());
        });
    }

    int _gmTapped = 0;
    IEnumerator _gmCoroutine;
    
    IEnumerator GMProtect()
    {
        yield return new WaitForSeconds(0.25f);
        _gmTapped = 0;
        Debug.Log("Protect1");
    }
    public void OnGMAddCoins()
    {
        // Grants ten times the price of the hero at the highest owned level.
        var amount = GameData.GetHeroPrice(GameData.myMaxHeroLv) * 10;
        GameData.AddCoins(amount);
        UIToast.Show("coins+" + GameData.Format(amount));
    }
    public void OnGMAddGems()
    {
        // Grants 200 gems once the highest owned hero level reaches 20, and 20 gems before that.
        var amount = GameData.myMaxHeroLv >= 20 ? 200 : 20;
        GameData.AddGems(amount, "GM");
        UIToast.Show("gems+" + amount);
    }
    public void OnGMCleanData()
    {
        // Wipes all saved prefs and freezes time so play does not continue on the cleared data.
        PlayerPrefs.DeleteAll();
        Time.timeScale = 0;
        UIToast.Show("please restart");
    }
    /// <summary>
    /// Parses txtGmLevel as "level [wave]" split on spaces, e.g. "12 3" goes to level 12 wave 3 and
    /// "12" to wave 1. int.Parse throws on non-numeric text.
    /// </summary>
    public void OnGMGotoLevel()
    {
        var txt = txtGmLevel.text;
        var arr = txt.Split(' ');
        var l = int.Parse(arr[0]);
        var w = 1;
        if (arr.Length > 1)
            w = int.Parse(arr[1]);
        Context.persistent.level = l;
        EnemyMgr.wave = w;
        UIToast.Show("level " + l + "-" + w);
    }
    public void OnGMPause()
    {
        // Toggles between frozen and normal speed; any scale below 0.01 counts as paused.
        Time.timeScale = (Time.timeScale < 0.01f) ? 1 : 0;
    }
    public void OnGMLevelUp()
    {
        // Grants a hero one level above the current maximum.
        GameData.OnGotHero(GameData.myMaxHeroLv + 1);
    }
    #endregion
    /// <summary>
    /// Ends the TalkingData session started in Awake.
    /// </summary>
    void OnDestroy()
    {
        TalkingDataGA.OnEnd();
    }

    public Transform battleLayer;

}
