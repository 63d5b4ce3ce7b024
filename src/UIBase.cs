/*
 * Base class for popups. Awake makes the child named mask catch raycasts, optionally closes on a
 * mask click, and fades in through a temporary CanvasGroup. Start reveals the close button after a
 * delay with a scale-up tween. Subclasses that override Awake or Start call the base versions to
 * keep this behavior.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using DG.Tweening;

public class UIBase : MonoBehaviour {

	public bool fadeIn=true;
	public bool autoClose;
	public Button btnClose;//内部自动定位tween动画

    virtual protected void Awake()
    {
        //点击任意区域关闭
        var mask = transform.Find("mask").gameObject;

		// Turning raycastTarget on lets the mask take clicks meant for what lies behind the popup;
		// a child named mask with an Image is expected.
		mask.GetComponent<Image>().raycastTarget = true;
		var adjust=mask.AddComponent<IPXAdjust>();
		adjust.revert=true;
        if (autoClose)
        {
            EventTrigger.Entry entry = new EventTrigger.Entry();
            entry.eventID = EventTriggerType.PointerClick;
            entry.callback.AddListener(OnTapAutoClose);
            var et = mask.AddComponent<EventTrigger>();
            et.triggers.Add(entry);
        }
		
		if(btnClose!=null)
		{
			// The close button stays hidden until BtnCloseAnim shows it.
			btnClose.gameObject.SetActive(false);
		}
		
		if(fadeIn)
		{
			var gp=gameObject.AddComponent<CanvasGroup>();
			gp.alpha=0.1f;
			gp.interactable=true;
			gp.blocksRaycasts=true;
			// Alpha tweens from 0.1 to 1 over 0.3 s, then the CanvasGroup is removed so it no
			// longer affects the popup's children.
			DOTween.To(()=>{return gp.alpha;},v=>gp.alpha=v,1,0.3f).OnComplete(()=>{
				Destroy(gp);
			});
			
		}
		
		
    }
	
	virtual protected void Start()
    {
		if(btnClose!=null)
		{
			StartCoroutine(BtnCloseAnim());
		
		}
       
    }
	
	IEnumerator BtnCloseAnim()
    {
		// Waits 0.4 s, after the 0.3 s fade, then grows the button from half size with the curve
		// from UIHome.
		yield return new WaitForSeconds(0.4f);
		btnClose.gameObject.SetActive(true);
		var t=btnClose.gameObject.transform;
		t.localScale=new Vector3(0.5f,0.5f,0.5f);
		t.DOScale(new Vector3(1,1,1),0.3f).SetEase(UIHome.inst.CurveBtnClose);
    }

    public virtual void OnTapAutoClose(BaseEventData ed)
    {
        Destroy(gameObject);
    }
	public virtual void OnTapBtnClose()
	{
		AudioPlayer.Click();
		Destroy(gameObject);
	}
}
