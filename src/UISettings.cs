/*
 * Shows the nickname and app version and toggles the sound and music mute flags on AudioPlayer.
 * Each button flips its flag, refreshes its on/off children, then plays the click sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISettings : UIBase
{
    public Button btnSound;
    public Button btnMusic;
    public Text txtName;
    public Text txtVer;

    protected override void Awake()
    {
        base.Awake();

        txtName.text = Context.persistent.nickname;
        txtVer.text = Application.version;
        UpdateMusicBtn();
        UpdateSoundBtn();

        btnSound.onClick.AddListener(() =>
        {
            AudioPlayer.muteSound = !AudioPlayer.muteSound;
            UpdateSoundBtn();
            AudioPlayer.Click();
        });
        btnMusic.onClick.AddListener(() =>
        {
            AudioPlayer.muteMusic = !AudioPlayer.muteMusic;
            UpdateMusicBtn();
            AudioPlayer.Click();
        });
    }

    /// <summary>
    /// Each button needs children named "on" and "off"; "on" is visible while the channel is not
    /// muted.
    /// </summary>
    void UpdateSoundBtn()
    {
        bool state = AudioPlayer.muteSound;
        btnSound.transform.Find("on").gameObject.SetActive(!state);
        btnSound.transform.Find("off").gameObject.SetActive(state);
    }

    void UpdateMusicBtn()
    {
        bool state = AudioPlayer.muteMusic;
        btnMusic.transform.Find("on").gameObject.SetActive(!state);
        btnMusic.transform.Find("off").gameObject.SetActive(state);
    }
}
