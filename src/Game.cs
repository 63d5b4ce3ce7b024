/*
 * Scene root that holds prefab, layer and effect references and exposes itself through the static
 * inst. Awake reads the anchored positions of the enemyPath and heroSlots children into static
 * lists. Start, which runs after every Awake, uses them to build the 12 hero bases, the
 * locked-slot grids and the heroes, and then starts EnemyMgr. Update is the only place that moves
 * EnemyMgr forward.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class Game : MonoBehaviour
{
    public GameObject pbEnemyBase, pbHeroBase, pbGrid, pbDirectBullet, pbArrowBullet, pbPot1, pbPot2, pbPot3;
    public GameObject fxBoom, fxMerge, fxShouJi, fxDeadCoin,fxCrit,fxStunned;
    public GameObject gridLayer, battleLayer, fxLayer, bulletLayer;
    public GameObject enemyPath;
    public GameObject heroSlots;
    public GameObject btnTrash;
    public static Game inst;
    /// <summary>
    /// Starts each wave true; EnemyMgr reads it and resets it when the wave ends.
    /// </summary>
    public static bool defendSuccess = true;
    /// <summary>
    /// Canvas-space waypoints in the enemyPath child order. The static list is refilled on each
    /// scene load.
    /// </summary>
    public static List<Vector2> enemyPathList = new List<Vector2>() ;
    /// <summary>
    /// Canvas-space hero slot positions in child order. Index i here is slot i for heroes and grids
    /// alike.
    /// </summary>
    public static List<Vector2> heroSlotsList = new List<Vector2>() ;
    
    void Awake()
    {
        inst = this;
        initPath();
        initHeroSlots();
    }

    void Start()
    {
        addHeroComponents();
        GridMgr.initGrids();
        HeroMgr.initHeroes();
        EnemyMgr.Init();
    }

    public void onTapTrash()
    {
        UIToast.Show("拖动到这里以卖出");
    }
    
    /// <summary>
    /// Parents the effect to `parent` at its local origin and destroys it after 3 seconds. Callers
    /// can move the returned node, as Grid.unlock does.
    /// </summary>
    public GameObject loadAndShowFX(GameObject fx, GameObject parent, Vector2 offset=new Vector2())
    {
        var node = Instantiate(fx);
        node.transform.SetParent(parent.transform);
        node.transform.SetScale(1);
        node.GetRectTransform().ResetPosition();
        Destroy(node,3);
        return node;
    }
    /// <summary>
    /// Requires at least 12 slot children under heroSlots. Each hero base remembers its slot
    /// position as defaultPosition and its slot index.
    /// </summary>
    private void addHeroComponents()
    {
        for (int i = 0; i < 12; i++) //添加的位置
        {
            var position = heroSlotsList[i];
            var heroBaseNode = Instantiate(pbHeroBase);
            var heroBase = heroBaseNode.GetComponent<HeroBase>();
            heroBaseNode.transform.SetParent(battleLayer.transform);
            heroBaseNode.transform.SetScale(1);
            heroBaseNode.GetRectTransform().anchoredPosition = position;
            heroBase.defaultPosition = position;
            heroBase.index = i;
            heroBase.container.transform.SetScale(Constant.heroScale);
        }
    }

    private void initHeroSlots()
    {
        heroSlotsList.Clear();
        foreach (RectTransform pos in heroSlots.transform)
        {
            heroSlotsList.Add(pos.anchoredPosition);
        }
    }
    private void initPath()
    {
        enemyPathList.Clear();
        foreach (RectTransform pos in enemyPath.transform)
        {
            enemyPathList.Add(pos.anchoredPosition);
        }
    }

    void Update()
    {
        EnemyMgr.update(Time.deltaTime);
    }
}
