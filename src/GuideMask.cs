/*
 * Covers the screen during a guide and forwards each pointer and drag event to every UI element
 * under the pointer except itself. Clicks, presses and releases pass only inside the current
 * guide's highlight circle. Drags outside it still pass but are flagged as invalid hero drags
 * while they are forwarded.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 点光区域内穿透事件
/// </summary>
public class GuideMask : MonoBehaviour, IDragHandler, IEndDragHandler, IBeginDragHandler, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
{

    /// <summary>
    /// Every handler forwards only while this is below 1; it keeps its default of 0 in this class.
    /// </summary>
    int touchCount;
    void Start()
    {

    }

    //drag
    public void OnDrag(PointerEventData eventData)
    {
        if (touchCount < 1)
        {
            PassEvt(eventData, ExecuteEvents.dragHandler);
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (touchCount < 1)
        {
            PassEvt(eventData, ExecuteEvents.beginDragHandler);
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (touchCount < 1)
        {
            PassEvt(eventData, ExecuteEvents.endDragHandler);
        }
    }

    //click
    public void OnPointerClick(PointerEventData eventData)
    {
        if (touchCount < 1)
        {
            PassEvt(eventData, ExecuteEvents.pointerClickHandler,true);
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (touchCount < 1)
        {
            PassEvt(eventData, ExecuteEvents.pointerDownHandler,true);
        }

    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (touchCount < 1)
        {
            PassEvt(eventData, ExecuteEvents.pointerUpHandler,true);
        }

    }

    /// <summary>
    /// 事件穿透：查找位于当前坐标下的ui，执行func。
    /// </summary>
    public void PassEvt<T>(PointerEventData eventData, ExecuteEvents.EventFunction<T> func, bool shouldBlock=false) where T : IEventSystemHandler
    {
        // Outside the circle, blocking events are dropped. Drag events go through with
        // Context.isInvalidHeroDragOperation set, and the flag is cleared after forwarding.
        if(!isPointValid(eventData))
        {
            if(shouldBlock)
                return;
            Context.isInvalidHeroDragOperation = true;
        }
        var rayList = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventData, rayList);
        // Every raycast hit receives the event, not only the topmost.
        for (int i = 0; i < rayList.Count; i++)
        {
            if (rayList[i].gameObject != this.gameObject)
            {
                ExecuteEvents.Execute(rayList[i].gameObject, eventData, func);
            }
        }
        Context.isInvalidHeroDragOperation = false;
    }


    /// <summary>
    /// Compares the pointer in canvas space with GuideMgr.curGuide's center. The test is strictly
    /// inside, so a point exactly at the radius counts as outside.
    /// </summary>
    bool isPointValid(PointerEventData eventData)
    {
        var guide = GuideMgr.curGuide;
        var radius = guide.radius;
        var pos = Utils.ScreenPositionToCanvas(eventData.position);
        //处理position
        return (Vector2.Distance(new Vector2(guide.center.x, guide.center.y), pos) < radius);
    }
}
