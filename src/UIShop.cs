/*
 * Lists every plant level in the shop, highest level first, scrolled near the focus hero. It also
 * reports an ad button show when a hero can be had by ad and the shop ad is not cooling down.
 */
using System;
using System.Linq;
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;

public class UIShop : UIBase
{
    public ItemView itemView;

    protected override void Start()
    {
        base.Start();
        var focusID = GameData.myMaxHeroLv;
        // Slot i-1 holds level i, so after reversal index 0 is the highest level.
        var data = new UIShopItem.Data[Constant.maxPlantLevel];
        for (int i = 1; i <= Constant.maxPlantLevel; i++)
        {
            data[i - 1] = new UIShopItem.Data
            {
                cfg = DB_plant.getRow(i.ToString()),
                crtLv = focusID,
            };
        }

        // The second argument is the focus hero ID minus 2 while the highest owned level is 11 or
        // less, otherwise minus 1, and never below 0. For example, focus 5 with max level 8 gives
        // 3.
        var offset = GameData.myMaxHeroLv <= 11 ? 2 : 1;
        itemView.SetDataList(data.Reverse().ToArray(), Mathf.Max(0, GameData.GetShopFocusHeroID() - offset));

        if (GameData.HasHeroByAD() && !GameData.ShopADInCD())
        {
            SdkFenvaDex.GetInstance().SendADButtonShowEvent("buyPlantAtShop");
        }
    }

    private void Update()
    {
    }
}
