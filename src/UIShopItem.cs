/*
 * Renders and buys one shop row for a plant level. OnDataUpdate chooses the purchase type, with ad
 * falling back to coin during the cooldown. It fills stats, shown as "?" above the current level,
 * sets the button or lock, sets the price and spawns the hero prefab. Coin and gem events refresh
 * the price from Start until OnDestroy. OnTapBuy attempts the purchase. On success it refreshes
 * the coin price, or for an ad purchase it restarts the cooldown, closes the shop and shows the
 * new-hero popup.
 */
using DragonBones;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;
using Vector2 = UnityEngine.Vector2;

public class UIShopItem : ItemViewRenderer
{
    public Text lblPrice;
    public Text lblLv;
    public Text lblATK;
    public Text lblSPD;
    public Text lblSkill;
    public Text lblName;
    public Image imgBg;
    public Image imgBtn;
    public Sprite[] bgSprites;
    public Sprite[] btnSprites;
    public Button btn;
    public GameObject goLock;
    public Text lblLock;
    public Image imageHead;
    public Image btnMask;
    public GameObject flagFree;

    /// <summary>
    /// cfg is the plant row for this slot, and crtLv is the highest owned level, which UIShop gives
    /// to every row.
    /// </summary>
    public class Data
    {
        public DB_plant.Item cfg;
        public int crtLv;
    }

    GameData.PurchaseType _purchaseType;
    DB_plant.Item _cfg;

    /// <summary>
    /// A skill ID from 1 to 3 selects the entry at skillId - 1.
    /// </summary>
    static string[] skillDescs = new[]
    {
        "skillDescs-slowdown",
        "skillDescs-crit",
        "skillDescs-freeze",
    };

    private void Start()
    {
        Context.eventCenter.coinsUpdateEvent += OnCoinsOrGemsChange;
        Context.eventCenter.gemsUpdateEvent += OnCoinsOrGemsChange;
    }

    private void OnDestroy()
    {
        Context.eventCenter.coinsUpdateEvent -= OnCoinsOrGemsChange;
        Context.eventCenter.gemsUpdateEvent -= OnCoinsOrGemsChange;
    }

    Data getData()
    {
        return data as Data;
    }

    public void OnTapBuy()
    {
        AudioPlayer.Click();
        UIHome.TryBuyHeroWithType(_cfg.level, _purchaseType)
            .Then(ok =>
            {
                if (ok)
                {
                    if (_purchaseType == GameData.PurchaseType.coin)
                    {
                        // A coin purchase can change the price, so it is re-read. The home
                        // screen's suggestion is refreshed when this level was the suggested hero.
                        UpdatePrice();

                        if (_cfg.level == GameData.GetSuggestHero())
                        {
                            UIHome.inst.UpdateSuggestHeroAndPrice();
                        }
                    }
                    else if (_purchaseType == GameData.PurchaseType.ad)
                    {
                        GameData.RefreshShopADTime();
                        OnDataUpdate();
                        // The shop is destroyed before the new-hero popup opens.
                        Destroy(UIHome.inst.GetUI<UIShop>().gameObject);
                        UIHome.inst.ShowNewItem(UINewItem.ItemType.hero, "x1", _cfg.level, "shop");
                    }
                }
            });
    }

    public override void OnDataUpdate()
    {
        var data = getData();

        _cfg = data.cfg;
        _purchaseType = GameData.GetHeroPurchaseType(_cfg.level);
        // An ad purchase during the cooldown is displayed and bought as a coin purchase.
        if (_purchaseType == GameData.PurchaseType.ad && GameData.ShopADInCD())
        {
            _purchaseType = GameData.PurchaseType.coin;
        }
        flagFree.SetActive(_purchaseType == GameData.PurchaseType.ad);
        var canBuy = _purchaseType != GameData.PurchaseType.none;
        var shouldShowData = data.cfg.level <= data.crtLv;

        lblLv.text = data.cfg.level.ToString();
        lblATK.text = shouldShowData ? GameData.Format(data.cfg.power) : "?";
        lblSPD.text = shouldShowData ? data.cfg.cd.ToString() : "?";
        lblSkill.text = GetSkillDesc(data.cfg.skill, shouldShowData);
        lblName.text = data.cfg.name;
        lblName.gameObject.SetActive(canBuy);
        // Backgrounds cycle every three levels: level 1 and level 4 use entry 0, and level 5 uses
        // entry 1.
        imgBg.sprite = bgSprites[(_cfg.level - 1) % 3];

        // The button sprite is indexed by the purchase type's numeric value.
        imgBtn.sprite = btnSprites[(int)_purchaseType];
        UpdatePrice();

        btn.gameObject.SetActive(canBuy);
        goLock.SetActive(!canBuy);
        if (!canBuy)
        {
            // A locked row shows the level two ahead, capped at the maximum. For example, level 9
            // shows 11, and that level's head is loaded by a coroutine.
            var lvShow = Mathf.Min(data.cfg.level + 2, Constant.maxPlantLevel);
            lblLock.text = lvShow.ToString();
            var cfg = DB_plant.getRow(lvShow.ToString());
            StartCoroutine(LoadHead(cfg.head));
        }

        // Any hero from an earlier update is removed before the new one loads.
        imgBg.transform.RemoveAllChildren();
        UtilComponent.LoadResource<GameObject>("prefab/Heroes/" + _cfg.prefab, go =>
        {
            // The load callback can arrive after the row is destroyed, and Unity's null check
            // catches that case.
            if (this == null || gameObject == null) return;
            var c = Instantiate(go).transform as RectTransform;
            c.SetParent(imgBg.transform);
            c.SetScale(0.9f);
            c.anchoredPosition = new Vector2(0, -46);
            if (!canBuy)
            {
                // Locked rows pass the spawned hero through Utils.BlackArmature.
                Utils.BlackArmature(c);
            }
        });
    }

    IEnumerator LoadHead(string name)
    {
        // The coroutine waits for the asynchronous load, then Load fetches the same sprite for
        // assignment.
        yield return Resources.LoadAsync<Sprite>("head/" + name);
        imageHead.sprite = Resources.Load<Sprite>("head/" + name);
    }

    void OnCoinsOrGemsChange()
    {
        // The ad price label does not depend on balances, so it is not refreshed.
        if(_purchaseType != GameData.PurchaseType.ad) UpdatePrice();
    }

    void UpdatePrice()
    {
        switch (_purchaseType)
        {
            case GameData.PurchaseType.coin:
                var price = GameData.GetHeroPrice(_cfg.level);
                lblPrice.text = GameData.Format(price);
                // Affordable with at least as many coins as the price.
                var available = price <= GameData.myCoins;
                btn.interactable = available;
                btnMask.gameObject.SetActive(!available);
                break;
            case GameData.PurchaseType.ad:
                lblPrice.text = Context.GetText("btn-free");
                btn.interactable = true;
                btnMask.gameObject.SetActive(false);
                break;
            case GameData.PurchaseType.gem:
                // The gem price comes from the plant table, and the button stays interactable
                // whatever the gem balance.
                var gems = DB_plant.getRow(_cfg.level.ToString()).gem;
                lblPrice.text = gems.ToString();
                available = true;
                btn.interactable = available;
                btnMask.gameObject.SetActive(!available);
                break;
            default:
                break;
        }
    }

    string GetSkillDesc(string info, bool unlock)
    {
        // Expects "id|arg". For example, "2|30" uses skillDescs[1] with "$1" replaced by "30", or
        // by "?" when the level is above the current level.
        var arr = info.Split('|');
        var skillId = int.Parse(arr[0]);
        var skillArgs = arr[1];

        return Context.GetText(skillDescs[skillId - 1]).Replace("$1", unlock ? skillArgs : "?");
    }
}
