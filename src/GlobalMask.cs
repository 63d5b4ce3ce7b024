/*
 * Shows an idle merge hint. Any touch or key resets the idle timer and stops a running hint unless
 * a tutorial guide owns it. After 20 quiet seconds, unless recording or a gesture is already
 * showing, it looks for the highest hero id held at least twice among the non-pot heroes and
 * animates a drag between the first two slots holding it. A timeout clears the hint 20 seconds
 * later. If no pair exists, it waits another 20 seconds.
 */
using System.Linq;
using UnityEngine;
public class GlobalMask : MonoBehaviour
{
    
    private float _staticTime = 0;
    void Update()
    {
        var dt = Time.deltaTime;
        _staticTime += dt;
        if (Input.touchCount > 0 || Input.anyKey)
        {
            _staticTime = 0;
            onTouchStart();
        }
        if (_staticTime > 20)
        {
            if (Constant.recording) return;
            if (GestureMgr.isActivating) return;
            // The index in the Where clause pairs heroIDs with heroes position by position. The
            // groups are sorted by id, highest first, so for ids [3,5,3,5,1] it picks 5 and hints
            // from slot 1 to slot 3.
            var heroInfo = HeroMgr.heroIDs.Where((v, i) => !HeroMgr.heroes[i].isPot).GroupBy(v => v).OrderByDescending(group => group.Key);
            
            int sameId = -1;
            foreach (var group in heroInfo)
            {
                var heroId = group.Key;
                var heroCount = group.Count();
                // Ids of 0 or below never count as a match.
                if(heroId > 0 && heroCount >= 2)
                {
                    sameId = heroId;
                    break;
                }
            }

            if (sameId > 0)
            {
                var slots = Enumerable.Range(0, HeroMgr.heroIDs.Count).Where(i => HeroMgr.heroIDs[i] == sameId && !HeroMgr.heroes[i].isPot).ToList();
                var index1 = slots[0];
                var index2 = slots[1];
                GestureMgr.moveGuide(Game.heroSlotsList[index1], Game.heroSlotsList[index2]);
                UtilComponent.SetTimeout(20, onTouchStart);
            }
            else
            {
                _staticTime = 0;
            }
        }
    }
    void onTouchStart()
    {
        _staticTime = 0;
        if (GestureMgr.isActivating)
        {
            // A tutorial guide keeps its gesture running through touches.
            if (GuideMgr.isActivating)
                return;
            GestureMgr.stopAll();
        }
    }
}
