/*
 * Runs the drone pop-up. OnEnable restarts its animation and entry sound, chaining a looping
 * engine sound, and in the TapDrone guide step swaps the animation for a slide in from x = 500.
 * Tapping opens the offer and pauses the animation. Buying or closing stops the engine, plays the
 * exit sound, resets the drone through GameData and hides the container; closing first slides it
 * off to x = -500.
 */
using UnityEngine;
using DG.Tweening;

public class Drone : MonoBehaviour {
    AudioClip audioDroneClip;
    AudioClip audioInClip;
    bool leaving;

    Animator animator;

    void OnEnable() {
        animator.Play("drone");
        animator.enabled = true;

        // The looping engine sound starts only after the entry sound ends, unless the drone was
        // closed or bought before that.
        leaving = false;
        audioInClip = AudioPlayer.PlaySound("plane-in", 1, () => {
            if (!leaving) audioDroneClip = AudioPlayer.PlayDrone("plane");
        });

        if (GuideMgr.isActivating) {
            if (GuideMgr.curStep == GuideMgr.GuideStep.TapDrone) {
                animator.enabled = false;

                var rt = gameObject.GetComponent<RectTransform>();
                rt.SetPositionX(500);

                // The callback starts a one-second tween of the anchored x from 500 to 0.
                DOTween.Sequence().AppendCallback(() => {
                        DOTween.To(() => rt.anchoredPosition.x, v => rt.SetPositionX(v), 0, 1);
                    });
            }
        } 
    }

    void Awake() {
        // Cached here because Awake runs before OnEnable, which uses the animator.
        animator = GetComponent<Animator>();

        Utils.PlayAnimation(animator, null);
    }

    public void onTap() {
        print("open luxurious gift");
        UIHome.inst.OnTapDrone();
        animator.enabled = false;

        if (GuideMgr.isActivating) {
            if (GuideMgr.curStep == GuideMgr.GuideStep.TapDrone) {
                GuideMgr.checkStep();
            }
        }
    }

    void onBeforeOut() {
        print("nature outplane-out");
        AudioPlayer.StopDrone(audioDroneClip);
        AudioPlayer.PlaySound("plane-out");
    }

    /// <summary>
    /// Resets through GameData and hides the container as onBuy does, but leaves the sounds alone.
    /// </summary>
    void OnAnimationOver() {
        print("OnAnimationOver");

        GameData.resetWuRenJi();

        UIHome.inst.droneContainer.SetActive(false);
    }

    public void onBuy() {
        print("touch buyplane-out");
        GameData.resetWuRenJi();

        UIHome.inst.droneContainer.SetActive(false);

        leaving = true;
        AudioPlayer.StopDrone(audioDroneClip);
        AudioPlayer.PlaySound("plane-out");
    }

    public void onClose() {
        leaving = true;
        AudioPlayer.StopDrone(audioDroneClip);
        AudioPlayer.PlaySound("plane-out");

        var rt = gameObject.GetRectTransform();

        // The one-second interval after the slide tween starts lets it reach -500 before the
        // container is hidden.
        DOTween.Sequence().AppendCallback(() => {
                DOTween.To(() => rt.anchoredPosition.x, v => rt.SetPositionX(v), -500, 1);
            })
            .AppendInterval(1).AppendCallback(() => {
                GameData.resetWuRenJi();

                UIHome.inst.droneContainer.SetActive(false);
            });
    }
}
