/*
 * Renders one ranking row from RankItemData: rank number, name, level-wave stage, background and
 * flag art by rank, plant level progress, and a head sprite loaded asynchronously for the plant
 * level.
 */
using DragonBones;
using UnityEngine;
using UnityEngine.UI;

public class UIRankItem : ItemViewRenderer
{
    public Sprite bg1;
    public Sprite bg2;
    public Sprite bg3;
    public Sprite bg4;
    public Sprite bgMe;
    public Sprite flag1;
    public Sprite flag2;
    public Sprite flag3;
    public Sprite flag4;
    public Sprite flagMe;

    public Image imgBg;
    public Image imgFlag;
    public Text txtRank;
    public Text txtName;
    public Text txtStage;
    public Text txtLv1;
    public Text txtLv2;
    public Text txtProgress;
    public Scrollbar progressBar;
    public Image imgHero;

    RankData.RankItemData getData()
    {
        return data as RankData.RankItemData;
    }

    public override void OnDataUpdate()
    {
        var d = getData();

        txtRank.text = d.rank.ToString();
        txtName.text = d.name;
        txtStage.text = $"{d.level} - {d.wave}";

        // Ranks 1 to 3 have their own art, and every other rank shares bg4 and flag4.
        switch (d.rank)
        {
            case 1:
                imgBg.sprite = bg1;
                imgFlag.sprite = flag1;
                break;
            case 2:
                imgBg.sprite = bg2;
                imgFlag.sprite = flag2;
                break;
            case 3:
                imgBg.sprite = bg3;
                imgFlag.sprite = flag3;
                break;
            default:
                imgBg.sprite = bg4;
                imgFlag.sprite = flag4;
                break;
        }

        // The player's own row overrides the rank art, even in the top three.
        if (d.isMe)
        {
            imgBg.sprite = bgMe;
            imgFlag.sprite = flagMe;
        }

        txtLv1.text = "Lv." + d.plantLv;
        txtLv2.text = "Lv." + (d.plantLv + 1);
        // Progress is capped at 1 and truncated, so 0.456 shows "45%" and 1.3 shows "100%".
        txtProgress.text = (int)(Mathf.Min(1, d.plantPrg) * 100) + "%";
        progressBar.size = Mathf.Min(1, d.plantPrg);

        var cfg = DB_plant.getRow(d.plantLv.ToString());
        // An unknown plant level leaves imgHero unchanged.
        if (cfg == null) return;
        UtilComponent.LoadResource<Sprite>("head/" + cfg.head, spr =>
        {
            imgHero.sprite = spr;
        });
    }
}
