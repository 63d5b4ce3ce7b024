/*
 * Shows a single reusable text toast that fades in while rising, holds, then fades out while
 * rising further and hides itself.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class UIToast : MonoBehaviour {

	public RectTransform root;

	public static UIToast inst;
	public Text lbl;

	void Awake() {
		root.gameObject.SetActive (false);
		inst = this;
	}

	void Start () {
	
	}

	/// <summary>
	/// Kills all five toast tween ids so a new message restarts the animation. It starts at y 60,
	/// reaches y 120 in 0.3 s, holds 1.3 s, moves to y 180 while fading, then hides. X stays 0
	/// because vec2 starts zeroed.
	/// </summary>
	public static void Show(string txt) {
		inst.root.gameObject.SetActive (true);
		DOTween.Kill ("toast1");
		DOTween.Kill ("toast2");
		DOTween.Kill ("toast3");
		DOTween.Kill ("toast4");
		DOTween.Kill ("toast5");
		
		inst.lbl.text = txt;
		inst.root.anchoredPosition = new Vector2 (0, 60);
		CanvasGroup gp = inst.root.GetComponent<CanvasGroup> ();
		gp.alpha = 0;
		Vector2 vec2 = default(Vector2);
		Sequence seq = DOTween.Sequence ();
		seq.AppendCallback (()=>{
			DOTween.To (() => gp.alpha, v => gp.alpha = v, 1, 0.3f).SetId ("toast1");
			DOTween.To (() => inst.root.anchoredPosition.y, v => {
				vec2.y = v;
				inst.root.anchoredPosition = (vec2);
			}, 120, 0.3f).SetEase (Ease.OutQuad).SetId ("toast3");
		}).AppendInterval(1.3f).AppendCallback (()=>{
			DOTween.To (() => gp.alpha, v => gp.alpha = v, 0, 0.3f).SetId ("toast2");
			DOTween.To (() => inst.root.anchoredPosition.y, v => {
				vec2.y = v;
				inst.root.anchoredPosition = (vec2);
			}, 180, 0.3f).SetEase (Ease.OutQuad).SetId ("toast4");
		}).AppendInterval (0.3f).AppendCallback (()=>{
			inst.root.gameObject.SetActive(false);
		}).SetId("toast5");
	}


}
