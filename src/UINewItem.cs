/*
 * Shows a reward popup for one item and grants the reward when the player claims it. Setup stores
 * the type, payload and source tag. For hero and superPot it hides the icon and loads a prefab
 * under content; for other types it picks a sprite from iconSprites. OnTapClaim closes the panel
 * first, then applies the stored payload according to the stored type, so Setup must run before
 * any claim.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class UINewItem : UIBase
{
    public RectTransform content;
    public Image icon;
    public Text lblName;
    public Sprite[] iconSprites;

    /// <summary>
    /// The order of these values matters, because the default branch of Setup indexes iconSprites
    /// by their numeric value: coin, gem and angry use entries 0, 1 and 2.
    /// </summary>
    public enum ItemType
    {
        coin,
        gem,
        angry,
        superPot,
        hero,
    }

    ItemType _type;
    object _data;
    string _from;

    /// <summary>
    /// Data must match the type: int plant level for hero, BigInteger for coin, int for gem, float
    /// seconds for angry; a mismatch throws on the unboxing cast.
    /// </summary>
    public void Setup(ItemType type, string name, object data, string from)
    {
        lblName.text = name;
        _type = type;
        _data = data;
        _from = from;
        switch (type)
        {
            case ItemType.hero:
                icon.enabled = false;
                // For a hero, the payload is a plant level, and its text form is the row key into
                // DB_plant.
                var cfg = DB_plant.getRow(((int)data).ToString());
                UtilComponent.LoadResource<GameObject>("prefab/Heroes/" + cfg.prefab, go =>
                {
                    var c = Instantiate(go).transform as RectTransform;
                    c.SetParent(content);
                    c.SetScale(2.16f);
                    c.SetPositionXY(0, -60);

                    c.GetComponentInChildren<DragonBones.UnityArmatureComponent>()
                        .animation.Play("DaiJi", -1);
                });
                break;
            case ItemType.superPot:
                icon.enabled = false;
                UtilComponent.LoadResource<GameObject>("prefab/Others/HuaPen2", go =>
                {
                    var c = Instantiate(go).transform as RectTransform;
                    // The spawned pot is only for display, so its Pot component is turned off.
                    c.GetComponent<Pot>().enabled = false;
                    c.SetParent(content);
                    c.SetScale(2.4f);
                    c.SetPositionXY(0, -60);
                });
                break;
            default:
                // For example, a gem item (value 1) shows iconSprites[1] at that sprite's native
                // size.
                icon.sprite = iconSprites[(int)type];
                icon.SetNativeSize();
                break;
        }
    }

    public void OnTapClaim()
    {
        // The panel is closed through the base handler before anything is granted.
        OnTapBtnClose();
        switch (_type)
        {
            case ItemType.coin:
                GameData.AddCoins((System.Numerics.BigInteger)_data);
                UIHome.inst.PlayClaimCoins();
                break;
            case ItemType.gem:
                GameData.AddGems((int)_data, _from);
                UIHome.inst.PlayClaimGems();
                break;
            case ItemType.angry:
                // Grants the shown seconds of angry time; superPot and hero grant nothing here.
                GameData.addAngryTime(_from, (float)_data);
                break;
            default:
                break;
        }
    }
}
