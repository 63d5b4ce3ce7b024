/*
 * Locked hero slot tile that shows its unlock price and tries to buy itself when tapped. On
 * success a boom effect plays at its world position.
 */
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;

public class Grid : MonoBehaviour
{
    public Text coinText;
    [System.NonSerialized]
    public int index;
    public void unlock() //点击解锁
    {
        print("onTap");
        if (GameData.unlockGrid(index))
        {
            Game.inst.loadAndShowFX(Game.inst.fxBoom, Game.inst.battleLayer).transform.position = transform.position; //播放解锁动画

        }
    }

    private void Start()
    {
        coinText.text = GameData.Format( new BigInteger(Constant.unLockPrice[index]));
    }

    private void Update()
    {
    }
}
