/*
 * Runs a pot placed in a hero slot by HeroMgr.dropPot: it falls in with a squash-and-bounce tween
 * and opens on a tap or after Constant.giftAutoOpenTime. Opening enables the animator and shows
 * the merge effect. OnAnimationOver then removes the pot and loads a hero of the stored level into
 * the stored slot, clearing the slot's pot state.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Pot : MonoBehaviour
{

    public int level;
    public int index;
    private bool opened;
    /// <summary>
    /// Milliseconds since the pot appeared.
    /// </summary>
    private float _time;
    Animator animator;

    private void Awake()
    {
        animator = GetComponent<Animator>();
        Utils.PlayAnimation(animator, () =>
        {
        });
    }

    void Start()
    {
        RectTransform rt = transform as RectTransform;
        // Starts 800 units above the slot, falls to 0 in 0.3 s, squashes Y scale to 0.6 and back,
        // then hops 10 up and down; about 0.53 s in all.
        rt.anchoredPosition = new Vector2(0, 800);
        DOTween.Sequence().AppendCallback(() =>
        {
            DOTween.To(() => 800f, v =>
            {
                rt.SetPositionY(v);
            }, 0f, 0.3f);
        }).AppendInterval(0.3f)
        .AppendCallback(() =>
        {
            DOTween.To(() => 1f, v =>
            {
                rt.SetScaleY(v);
            }, 0.6f, 0.033f);
        }).AppendInterval(0.033f)
        .AppendCallback(() =>
        {
            DOTween.To(() => 0.6f, v =>
            {
                rt.SetScaleY(v);
            }, 1f, 0.066f);
        }).AppendInterval(0.066f)
        .AppendCallback(() =>
        {
            DOTween.To(() => 0f, v =>
            {
                rt.SetPositionY(v);
            }, 10f, 0.066f);
        }).AppendInterval(0.066f)
        .AppendCallback(() =>
        {
            DOTween.To(() => 10f, v =>
            {
                rt.SetPositionY(v);
            }, 0f, 0.066f);
        })
        .AppendInterval(0.066f)
        .AppendCallback(() =>
        {
        });
    }

    void OnAnimationOver()
    {
        // Destroy only takes effect at the end of the frame, so the rest of this method still
        // runs.
        Destroy(this.gameObject);

        var hero = HeroMgr.heroes[index];

        // Uses the level already written into heroIDs by dropPot, so the saved value does not
        // change.
        HeroMgr.addNewHero(level, index);
        hero.isPot = false;
        hero.textLevel.gameObject.SetActive(true);
        GameObject.Destroy(hero.gameObject.GetComponent<GraphicRaycaster>());
    }

    public void openGift(bool auto = false)
    {
        // The opened flag lets the gift open only once, whether by tap or by timer.
        if (opened)
            return;
        AudioPlayer.PlaySound("flower-pot-tap");
		print("open gift:" + (auto ? "auto" : "by user"));
        opened = true;
        animator.enabled = true;

        var node = GameObject.Instantiate(Game.inst.fxMerge);
        node.transform.SetParent(HeroMgr.heroes[index].fxContainer.transform);
        node.transform.SetScale(1);
        (node.transform as RectTransform).ResetPosition();
        GameObject.Destroy(node, 3);
    }

    void Update()
    {
        var dt = Time.deltaTime;
        // Seconds are turned into milliseconds, so Constant.giftAutoOpenTime is compared in
        // milliseconds.
        dt *= 1000f;
        _time += dt;
        if (_time > Constant.giftAutoOpenTime && !opened)
        {
            openGift(true);
        }
    }
}
