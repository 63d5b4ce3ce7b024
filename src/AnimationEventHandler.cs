/*
 * Forwards an animation event's OnAnimationOver call to the subscribed Action, and does nothing
 * when none is subscribed.
 */
using UnityEngine;
using System;

public class AnimationEventHandler : MonoBehaviour
{
    public Action animationOverEvent;

    public void OnAnimationOver()
    {
        animationOverEvent?.Invoke();
    }
}
