/*
 * Prompts the player for a rating. Awake fills the text, attaches a pointer-down trigger to each
 * star, and sets the static _showed flag so ShouldPrompt returns false for the rest of the run.
 * Choosing 1 to 3 stars switches to feedback mail; choosing 4 or 5 switches to a store rating. The
 * Rate and No buttons both destroy the panel and update the persistent counters that ShouldPrompt
 * reads.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIRatings : UIBase
{
    public Image[] stars;
    public Sprite[] starSprs;
    public Animator animator;
    public Text txtRateUs;
    public Text txtBtnYes;
    public Text txtDesc;

    int _star = -1;

    protected override void Awake()
    {
        txtDesc.text = (Context.GetText("love-this-game") + "\n"
            + Context.GetText("please-rate-us") + "\n"
            + Context.GetText("make-more-updates")).TrimEnd();

        // Stars are numbered from 1. Each iteration copies the counter into i so every listener
        // keeps its own star number.
        int _i = 1;
        foreach (var c in stars)
        {
            var i = _i++;
            var ev = new EventTrigger.Entry();
            ev.eventID = EventTriggerType.PointerDown;
            ev.callback.AddListener(d => OnTapStar(i));
            c.gameObject.AddComponent<EventTrigger>().triggers.Add(ev);
        }

        // The flag is set when the panel is created, not when it is closed.
        _showed = true;
    }

    public void OnTapRate()
    {
        AudioPlayer.Click();
        Destroy(gameObject);
        if (_isFeedback)
        {
            Native.SendMail("support@mail.example", GetFeedbackTitle(), GetFeedbackContent());
        }
        else
        {
            Native.rate5Star();
        }
        // Setting -1 stops all future prompts, because ShouldPrompt returns false for negative
        // values.
        Context.persistent.ratingsRejected = -1;
    }

    public string GetFeedbackTitle()
    {
        return Application.productName + " 反馈";
    }

    public string GetFeedbackContent()
    {
        var content = "id:" + SdkFenvaDex.GetInstance().GetDid()
            + "\nuid:" + Context.persistent.uid
            + "\n设备型号:" + SystemInfo.deviceModel + "\n游戏版本:" + Application.version;
        content += "\n\n\n发自" + SystemInfo.deviceName;
        return content;
    }

    static bool _showed;
    bool _isFeedback;

    public void OnTapNO()
    {
        AudioPlayer.Click();
        Destroy(gameObject);
        Context.persistent.ratingsRejected++;
        // Parsing the short date string drops the time of day, so only the date of the rejection
        // is stored.
        Context.persistent.ratingsRejectDate = DateTime.Parse(DateTime.Now.ToShortDateString());
    }

    /// <summary>
    /// Returns false if the prompt was already shown this run. Otherwise it returns true with no
    /// rejections, false after a rating (negative) or two or more rejections, and true after one
    /// rejection only on a day different from the stored rejection date.
    /// </summary>
    public static bool ShouldPrompt()
    {
        if (_showed) return false;
        if (Context.persistent.ratingsRejected == 0) return true;
        if (Context.persistent.ratingsRejected < 0) return false;
        if (Context.persistent.ratingsRejected >= 2) return false;
        if (Context.persistent.ratingsRejectDate.ToShortDateString() != DateTime.Now.ToShortDateString()) return true;
        return false;
    }

    void OnTapStar(int i)
    {
        // The first star tap turns on the animator.
        if (_star < 0) animator.enabled = true;

        _star = i;

        UpdateStars();

        // For example, 3 stars selects feedback mode, while 4 stars selects rating mode with the
        // "button-4rating" label.
        _isFeedback = _star < 4;
        if (_isFeedback)
        {
            txtRateUs.text = Context.GetText("give-feedback");
            txtBtnYes.text = Context.GetText("button-feedback");
        }
        else
        {
            txtRateUs.text = Context.GetText(Context.isAndroid ? "write-comment-Andorid" : "write-comment-iOS");
            txtBtnYes.text = Context.GetText(_star == 4 ? "button-4rating" : "button-5rating");
        }
    }

    void UpdateStars()
    {
        // Assumes five star images. With _star 3, the first three use starSprs[1] and the last two
        // use starSprs[0].
        for (int i = 0; i < _star; i++)
        {
            stars[i].sprite = starSprs[1];
        }
        for (int i = _star; i < 5; i++)
        {
            stars[i].sprite = starSprs[0];
        }
    }

    private void Update()
    {
    }
}
