/*
 * Logs each pointer click on this object, converted from screen position to canvas coordinates
 * through Utils.ScreenPositionToCanvas.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TapTutorial : MonoBehaviour,IPointerClickHandler
{
    void Start()
    {
    }
    void Update()
    {
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        Vector2 point = Utils.ScreenPositionToCanvas(eventData.position);
        Debug.Log("Tap gesture detected at "+point);
    }
}
