/*
 * Animates finger hints with DOTween on the "finger" and "circle" children of UIHome.gestureNode.
 * tapGuide pulses at a world object, and moveGuide drags from one canvas position to another. Both
 * loop forever, keep their sequence in the one static field, killing the one it held, and set
 * isActivating. stopAll kills that sequence and hides both images.
 */
using DG.Tweening;
using UnityEngine;

public class GestureMgr : MonoBehaviour
{
    /// <summary>
    /// Holds the last started guide. stopAll needs it to have been set by an earlier guide call.
    /// </summary>
    private static Sequence sequence;

    public static bool isActivating = false;
    /// <summary>
    /// The loop lasts about 1.33 seconds. The finger shrinks from 1.3 to 1, the circle grows from 0
    /// to 1 while fading, a pause follows and the finger grows back. The tap point is 15 units
    /// below the target.
    /// </summary>
    public static void tapGuide(GameObject targetNode)
    {
        isActivating = true;
        var gestureNode = UIHome.inst.gestureNode;
        var pos = Guide.WordToCanvasPos(targetNode.transform.position);
        var offset = new Vector2(0, -15);
        gestureNode.SetActive(true);
        var finger = UIHome.inst.gestureNode.transform.Find("finger") as RectTransform;
        var circle = UIHome.inst.gestureNode.transform.Find("circle") as RectTransform;
        sequence.Kill(false);
        sequence = DOTween.Sequence();
        sequence
            .AppendCallback(() =>
            {
                finger.GetComponent<CanvasGroup>().alpha = 1;
                circle.GetComponent<CanvasGroup>().alpha = 1;
                finger.SetPositionXY(pos + offset);
                circle.SetPositionXY(pos + offset);
                finger.SetScale( 1.3f);
                circle.SetScale( 0);
            })
            .AppendInterval(0.167f)
            .AppendCallback(() =>
            {
                // Tweens started inside callbacks are separate from the sequence, so killing it
                // lets any running one finish.
                DOTween.To(()=>1.3f, v=>finger.SetScale(v), 1, 0.167f);
            })
            .AppendInterval(0.167f)
            .AppendCallback(() =>
            {
                DOTween.To(()=>0.0f, v=>circle.SetScale(v), 1, 0.333f);
                DOTween.To(()=>1f, v=>circle.GetComponent<CanvasGroup>().alpha=v, 0, 0.333f);
            })
            .AppendInterval(0.333f)
            .AppendCallback(() =>
            {
            }) 
            .AppendInterval(0.333f)
            .AppendCallback(() =>
            {
                DOTween.To(()=>1f, v=>finger.SetScale(v), 1.3f, 0.333f);
            })
            .AppendInterval(0.333f)
            .SetLoops(-1)
        ;
    }
    
    /// <summary>
    /// Positions are canvas coordinates, such as heroSlotsList entries. Each 2-second loop places
    /// the finger, slides it to the end over 0.5 seconds with a ripple at the start, fades it, then
    /// waits.
    /// </summary>
    public static void moveGuide(Vector2 fromPos, Vector2 toPos)
    {
        isActivating = true;
        const float t = 1f;
        var gestureNode = UIHome.inst.gestureNode;
        var startPos = fromPos;
        var endPos = toPos;
        var offset = new Vector2(0, 0);
        gestureNode.SetActive(true);
        var finger = UIHome.inst.gestureNode.transform.Find("finger") as RectTransform;
        var circle = UIHome.inst.gestureNode.transform.Find("circle") as RectTransform;
        sequence.Kill(false);
        sequence = DOTween.Sequence();
        sequence.AppendCallback(() =>
            {
                finger.GetComponent<CanvasGroup>().alpha = 1;
                circle.GetComponent<CanvasGroup>().alpha = 1;
                finger.SetPositionXY(startPos + offset);
                circle.SetPositionXY(startPos + offset);
                circle.SetScale( 0);
            })
            .AppendInterval(0.5f)
            .AppendCallback(() =>
            {
                DOTween.To(() => startPos.x, v => finger.SetPositionX(v), endPos.x, t/2);
                DOTween.To(() => startPos.y, v => finger.SetPositionY(v), endPos.y, t/2);
                DOTween.To(()=>0f, v=>circle.SetScale(v), 1, t/2);
                DOTween.To(()=>1f, v=>circle.GetComponent<CanvasGroup>().alpha=v, 0, t/2);
            })
            .AppendInterval(0.5f)
            .AppendCallback(() =>
            {
                DOTween.To(()=>1f, v=>finger.GetComponent<CanvasGroup>().alpha=v, 0, t/2);
            })
            .AppendInterval(0.5f)
            .AppendCallback(() =>
            {
            
            }) 
            .AppendInterval(0.5f)
            .SetLoops(-1)
        ;
    }

    public static void stopAll()
    {
        print("stopAction");
        isActivating = false;
        // Kill(false) skips completion callbacks. Hiding both images through alpha makes the stop
        // immediate even if a loose tween is still running.
        sequence.Kill(false);
        var finger = UIHome.inst.gestureNode.transform.Find("finger") as RectTransform;
        var circle = UIHome.inst.gestureNode.transform.Find("circle") as RectTransform;
        finger.GetComponent<CanvasGroup>().alpha = 0;
        circle.GetComponent<CanvasGroup>().alpha = 0;
    }

    void Update()
    {
    }
}
