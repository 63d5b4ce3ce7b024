/*
 * Shows the panel for a newly unlocked hero and pays its reward. Setup, called with the hero id
 * once the panel loads, spawns the hero's armature and a blackened preview of the next hero when
 * one exists. It also fills in the coin and gem amounts that OnTapClaim later grants, and claiming
 * can advance the guide and unlock the drone.
 */
using UnityEngine;
using UnityEngine.UI;
using RSG;
using System.Numerics;
using DragonBones;
using Transform = UnityEngine.Transform;
using Vector2 = UnityEngine.Vector2;

public class UINewHero : UIBase
{
    public Transform armatureNode;
    public Transform armatureNodeNxt;
    public Text lblLevel;
    public Text lblName;
    public Text lblCoins;
    public Text lblGems;

    int curLevel;
    BigInteger _coins;
    int _gems;
    protected override void Start()
    {
        base.Start();
    }

    /// <summary>
    /// The coin reward is the price of the hero three levels below the highest owned, never below
    /// level 1: a maximum of 2 prices level 1, a maximum of 10 prices level 7. Gems come from
    /// DB_levelupGem for the highest owned level.
    /// </summary>
    public void Setup(int id)
    {
        curLevel = id;
        var row = DB_plant.getRow(id + "");
        UtilComponent.LoadResource<GameObject>("prefab/Heroes/" + row.prefab, (go) =>
        {
            var ins = Instantiate(go).transform as RectTransform;
            ins.SetParent(armatureNode);
            // A play count of 0 makes DragonBones loop the DaiJi animation.
            ins.GetComponentInChildren<UnityArmatureComponent>().animation.Play("DaiJi", 0);
            ins.SetScale(2);
            ins.anchoredPosition = new Vector2(0, 0);
        });   
        var rowNext = DB_plant.getRow((id + 1) + ""); 
        // With no next hero in DB_plant the preview node is hidden. Otherwise the preview goes
        // first among its siblings and is blackened.
        if (rowNext == null)
        {
            armatureNodeNxt.gameObject.SetActive(false);
        }
        else
        {
            UtilComponent.LoadResource<GameObject>("prefab/Heroes/" + rowNext.prefab, (go) =>
            {
                var ins = (Instantiate(go).transform as RectTransform);
                ins.SetParent(armatureNodeNxt);
                ins.SetScale(1);
                ins.anchoredPosition = new Vector2(0, 0);
                ins.SetSiblingIndex(0);
                Utils.BlackArmature(ins);
            });
        }
        _coins = GameData.GetHeroPrice(Mathf.Max(1, GameData.myMaxHeroLv - 3));
        lblLevel.text = Context.GetText("buy-level") + " " + id;
        lblCoins.text = GameData.Format(_coins);
        lblName.text = row.name;
        var levelupGem = DB_levelupGem.getRow(GameData.myMaxHeroLv + "");
        if (levelupGem != null)
        { 
            _gems = levelupGem.gem;
            lblGems.text = "x " + _gems;
        }
        else
        {
            lblGems.transform.parent.gameObject.SetActive(false);
            var rt = lblCoins.rectTransform.parent as RectTransform;
            var anchoredPosition = rt.anchoredPosition;
            rt.anchoredPosition = new Vector2(anchoredPosition.x, anchoredPosition.y - 40);
        }
    }
    /// <summary>
    /// Closes the panel, then grants coins and any gems, each with its claim animation. Reaching
    /// unlockDroneLevel unlocks and shows the drone, and starts the TapDrone guide only in the B
    /// test group.
    /// </summary>
    public void OnTapClaim()
    {
        OnTapBtnClose();
        GameData.AddCoins(_coins);
        UIHome.inst.PlayClaimCoins();
        if(_gems > 0)
        {
            GameData.AddGems(_gems, "newPlant");
            UIHome.inst.PlayClaimGems();
        }
        if (GuideMgr.isActivating && GuideMgr.curStep == GuideMgr.GuideStep.ClaimCoin)
        {
            GuideMgr.checkStep();
        }
        if(curLevel == Constant.unlockDroneLevel)
        {
            Context.persistent.droneUnlocked = 1;
            
            if (Context.isTestB) droneGuide();
            UIHome.inst.droneContainer.SetActive(true);
        }
        UIHome.inst.UpdateShopFlag();
    }


    /// <summary>
    /// Activates the Guide node under the scene's Canvas and opens the TapDrone step. The gesture
    /// node is moved to the last sibling so it draws on top.
    /// </summary>
    void droneGuide() {
        print("start drone guide");
        GameObject.Find("Canvas").transform.Find("Guide").gameObject.SetActive(true);
        GuideMgr.isActivating = true;
        GuideMgr.openGuide(GuideMgr.GuideStep.TapDrone);
        UIHome.inst.gestureNode.transform.SetAsLastSibling();
    }
}
