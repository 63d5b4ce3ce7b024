/*
 * Turns drags on the hero grid into moves and sales. OnBeginDrag picks the hero in the slot
 * nearest the pointer, OnDrag moves it and dims the slot under it, and OnEndDrag sells it at the
 * trash button, snaps it back or passes it to HeroMgr.moveHero. draggingIndex carries the slot
 * across these calls and OnEndDrag resets it to -1 on each path. Taps and presses reach the grid
 * layer only while no drag is counted.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class DragMgr :  MonoBehaviour, 
    IDragHandler,
    IEndDragHandler,
    IBeginDragHandler,
    IPointerClickHandler ,
    IPointerDownHandler,
    IPointerUpHandler
{
    /// <summary>
    /// Slot index of the dragged hero, or -1 when none; set only in OnBeginDrag once every check
    /// passes.
    /// </summary>
    int draggingIndex = -1;

    List<Vector2> heroPos = new List<Vector2>();

    /// <summary>
    /// Drags in progress, raised at each begin and lowered at each end; selling and pointer
    /// forwarding both need it at zero.
    /// </summary>
    int touchCount = 0;

    /// <summary>
    /// Caches the 12 slot centers, raised 28.8 canvas units, as the points decideWhichPlant
    /// measures against.
    /// </summary>
    void Start() {
        //init hero pos

        for(int i = 0; i<12; i++) {
            var p = Game.heroSlotsList[i];
            p += new Vector2(0, 28.8f);
            heroPos.Add(p);
        }
    }


    public static void resetAll() {
        // Snaps every hero whose anchored position differs from its default back into place and
        // hides each active hero's breathing highlight.
        foreach (var h in HeroMgr.heroes) {
            if (!(h.GetRectTransform().anchoredPosition.x == h.defaultPosition.x &&
                    h.GetRectTransform().anchoredPosition.y == h.defaultPosition.y)) {
                //reset hero position
                h.resetPosition();
                h.updateStatus();
            }

            if (h.gameObject.activeInHierarchy) {
                h.breathingNode.SetActive(false);
            }
        }
    }

    #region IBeginDragHandler,IDragHandler,IEndDragHandler,IPointerClickHandler,IPointerDownHandler,IPointerUpHandler
    public void OnBeginDrag(PointerEventData e) {
        resetAll();

        // Counted before the early returns so it stays paired with the decrement in OnEndDrag.
        touchCount++;

        if (Context.isInvalidHeroDragOperation) return;

        var localPos = Utils.ScreenPositionToCanvas(e.position);

        var index = decideWhichPlant(localPos);


        // During the Merge guide step the first slot's hero cannot be picked up.
        if (GuideMgr.isActivating) {
            if (GuideMgr.curStep == GuideMgr.GuideStep.Merge && index == 0) {
                return;
            }
        }


        if (index < 0)
            return;
	

        var hero = HeroMgr.heroes[index];

        if (HeroMgr.heroIDs[index] <= 0) return;

        if (hero.isPlayingAnimation) return;
        
        if (hero.isPot) {
            return;
        }

        draggingIndex = index;

        hero.dragging = true;
        if (hero.armature!=null) {
            hero.armature.animation.Play("DaiJi", 0);
        }

        // Sorting order -1 during the drag; a successful drop recomputes it from the hero's
        // height.
        hero.canvas.sortingOrder = -1;

        // Highlights every other active, non-pot hero whose level equals the dragged slot's id by
        // playing its breathing animation.
        for (int i = 0; i < HeroMgr.heroes.Count; i++) {
            var h = HeroMgr.heroes[i];

            if (h == hero) continue;

            if (!h.gameObject.activeSelf) continue;

            if (h.level == HeroMgr.heroIDs[draggingIndex] && !h.isPot) {
                h.breathingNode.SetActive(true);
                h.GetComponentInChildren<Animator>().Play("breathing");
            }
        }
    }
	
    public void OnDrag(PointerEventData e) {
        if (Context.isInvalidHeroDragOperation) return;

        if (draggingIndex < 0) {
            return;
        }

        var hero = HeroMgr.heroes[draggingIndex];

        if (hero.isPlayingAnimation) return;

        if (hero.isPot) {
            return;
        }

        // Pointer delta is in screen pixels; scaling converts it to canvas units so the hero
        // follows the pointer.
        var delta = e.delta * Utils.ScreenToCanvasScaler();

        hero.rTransform.anchoredPosition += delta;
        hero.transform.SetAsLastSibling();

        var localPos = Utils.ScreenPositionToCanvas(e.position);

        var index = decideWhichPlant(localPos);

        if (index < 0) { 
            return;
        }

        // Restores full opacity on all heroes, then dims the slot under the pointer to 0.6 unless
        // it is the dragged hero's own slot; nothing changes while the pointer is over 80 units
        // from every slot.
        foreach (var h in HeroMgr.heroes) {
            var cg = h.GetComponent<CanvasGroup>();
            cg.alpha = 1f;
        }

        if (index != draggingIndex) {
            var cg = HeroMgr.heroes[index].GetComponent<CanvasGroup>();
            cg.alpha = 0.6f;
        }
    }

    public void OnEndDrag(PointerEventData e) {
        touchCount--;

        if (draggingIndex < 0) {
            return;
        }

                

        foreach (var h in HeroMgr.heroes) {
            if (h.gameObject.activeInHierarchy)
                h.breathingNode.SetActive(false);

            var cg = h.GetComponent<CanvasGroup>();
            cg.alpha = 1f;
        }

        var localPos = Utils.ScreenPositionToCanvas(e.position);

        // In the guide, a drop on any slot other than the one the current step expects snaps the
        // hero back and ends the drag.
        if (GuideMgr.isActivating) {
            //can only merge heros at first slot
            if (GuideMgr.curStep == GuideMgr.GuideStep.Merge) {

                if (decideWhichPlant(localPos) != 0) {
                    if (draggingIndex < 0) {
                        return;
                    }

                    HeroMgr.heroes[draggingIndex].resetPosition();
                    HeroMgr.heroes[draggingIndex].updateStatus();
                    draggingIndex = -1;

                    return;
                }
            }

            //can only put hero at the fourth slot
            if (GuideMgr.curStep == GuideMgr.GuideStep.Move) {
                if (decideWhichPlant(localPos) != 3) {
                    if (draggingIndex < 0) {
                        return;
                    }

                    HeroMgr.heroes[draggingIndex].resetPosition();
                    HeroMgr.heroes[draggingIndex].updateStatus();
                    draggingIndex = -1;
                    return;
                }
            }
        }

        var hero = HeroMgr.heroes[draggingIndex];

        if (Context.isInvalidHeroDragOperation) {
            hero.updateStatus();
            draggingIndex = -1;
            return;
        }

        // Selling needs a non-pot hero near the trash button and no other drag still running; the
        // recycle price is credited before HeroMgr removes the hero.
        if (!HeroMgr.heroes[draggingIndex].isPot && checkCollisionWithRecycle(localPos) && touchCount == 0) {
            Debug.Log("recycle:" + draggingIndex);

            //remove it
            GameData.AddCoins(GameData.GetPlantRecyclePrice(HeroMgr.heroIDs[draggingIndex]));
            HeroMgr.removeHero(draggingIndex);

            // Assigns the array to itself so the property's setter saves it.
            Context.persistent.heroIDs = Context.persistent.heroIDs;

            draggingIndex = -1;
            return;
        }

        var index = decideWhichPlant(localPos);

        if (index < 0) { // move outside
            Debug.Log("move outside " + touchCount);
            hero.updateStatus();
            draggingIndex = -1;
            return;
        }

        if (hero.isPlayingAnimation) {
            draggingIndex = -1;
            return;
        }

        hero.updateStatus();

        HeroMgr.moveHero(draggingIndex, index);

        // Lower heroes draw in front: a hero at y = -300 gets 300 - 2000 = -1700, above one at y =
        // 0 with -2000.
        hero.canvas.sortingOrder = -(int)hero.rTransform.anchoredPosition.y - 2000;

        draggingIndex = -1;
    }

    /// <summary>
    /// Returns the slot whose cached center is nearest localPos, or -1 when even the nearest is
    /// over 80 canvas units away.
    /// </summary>
    private int decideWhichPlant(Vector2 localPos) {

        float minDis = 999999f;
        int minIndex = 0;
				
        for (int i = 0; i < heroPos.Count; i++) {
            var pos = heroPos[i];
            float dis = (localPos - pos).magnitude;

            if (dis < minDis) {
                minDis = dis;
                minIndex = i;
            }


        }

        if (minDis > 80) {
            return -1;
        }

        return minIndex;
    }

    /// <summary>
    /// Measures from the dragged hero's anchored position to the trash button's position converted
    /// into canvas space; under 80 units counts as a hit, and with no drag it returns false.
    /// </summary>
    private bool checkCollisionWithRecycle(Vector2 p) {
        if (draggingIndex < 0) {
            return false;
        }

        bool ret = false;

        var heroLocal = HeroMgr.heroes[draggingIndex].rTransform.anchoredPosition;

        var trashPos = Game.inst.btnTrash.transform.position;

        var canvasPos = Utils.WorldToCanvasPos(trashPos);

        var dis = heroLocal - canvasPos;

        if (dis.magnitude < 80f) {
            //hit
            ret = true;
        }

        return ret;
    }

    #endregion


    /// <summary>
    /// Raycasts everything under the pointer and sends the event only to the first hit whose parent
    /// is this object's gridLayer sibling.
    /// </summary>
    public void PassEvt<T>(PointerEventData data, ExecuteEvents.EventFunction<T> func) where T : IEventSystemHandler {
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(data, results);

        var gridLayer = base.transform.parent.Find("gridLayer");

        for (var i = 0; i < results.Count; i++) {
            if (results[i].gameObject.transform.parent != gridLayer)
                continue;

            ExecuteEvents.Execute(results[i].gameObject, data, func);
            break;
        }
    }

    #region handler
    public void OnPointerClick(PointerEventData eventData) {
        if (touchCount < 1)
            PassEvt(eventData, ExecuteEvents.pointerClickHandler);
    }

    public void OnPointerDown(PointerEventData eventData) {
        if (touchCount < 1)
            PassEvt(eventData, ExecuteEvents.pointerDownHandler);
    }

    public void OnPointerUp(PointerEventData eventData) {
        if (touchCount < 1)
            PassEvt(eventData, ExecuteEvents.pointerUpHandler);
    }
    #endregion
}
