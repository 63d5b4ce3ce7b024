/*
 * Builds `grids` in parallel with the saved heroIDs. Each slot holding -1 gets a Grid placed at
 * that slot's position, and every other slot gets null, so grids[i] always refers to slot i.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GridMgr : MonoBehaviour
{
    public  static List<Grid> grids =new List<Grid>() ;
    
    /// <summary>
    /// Requires Game.Awake to have filled heroSlotsList with at least as many slots as the saved
    /// heroIDs entries.
    /// </summary>
    public static void initGrids()
    {
        var heroIds = Context.persistent.heroIDs.ToList();
        for (int i=0; i<heroIds.Count; ++i)
        {
            if (heroIds[i] == -1)
            {
                var gridNode = Instantiate(Game.inst.pbGrid);
                var gridCom = gridNode.GetComponent<Grid>();
                gridCom.index = i; 
                Vector3 position = Game.heroSlotsList[i];
                gridNode.transform.SetParent(Game.inst.gridLayer.transform);
                gridNode.transform.SetScale(1);
                gridNode.GetRectTransform().anchoredPosition = position;
                grids.Add(gridCom);
            }
            else{
                grids.Add(null);
            }
        }
    }
    void Start()
    {
    }

    void Update()
    {
    }
}
