/*
 * Runs a six-slot prize wheel panel where a spin is paid for with a rewarded ad or with gems.
 * ResetPrizes fills the slots from the turntable table and picks the winning slot before any spin,
 * and the prize list and target index are static, so a reopened panel shows the same wheel until a
 * spin completes. OnTapSpin chains DOTween sequences that turn the wheel, grant the reward, flash
 * the lamps and then redraw the prizes, while Update reads the tweened angles each frame to tick
 * the pointer and chase the lamps. The ad button counts three uses per calendar day and shows a
 * countdown to midnight once they are used up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Numerics;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UISpin : UIBase {

	public RectTransform trWheel;
	public RectTransform trPointer;
	public RectTransform trPrizes;

	public Sprite sprCoin;
	public Sprite sprGem;
	public Sprite sprAngry;
	public Sprite sprPot;
	public Sprite sprLamp1;
	public Sprite sprLamp2;
	public RectTransform trLamps;
	/// <summary>
	/// 24 lamps at 15 degrees apart cover exactly 360 degrees of the rim.
	/// </summary>
	int _lampCount = 24;
	float _lampGap = 15;

	public Button btnAD;
	public Button btnGem;
	public Text txtAD;
	public Text txtADTime;

	float _btnADX;
	float _btnGemX;

	/// <summary>
	/// Holds each slot's reward amount as a boxed BigInteger for coin, int for plant and gem, and
	/// the table's rewards value for speedup; drone slots store nothing because the reward is a
	/// fixed four pots.
	/// </summary>
	object[] _prizeValues = new object[6];


	/// <summary>
	/// Static so a new panel instance reuses the same prizes and target until a finished spin calls
	/// ResetPrizes again.
	/// </summary>
	static List<int> _prizeIDsEarlier;
	static int _prizeTargetIndex;
	List<int> _prizeIDs;

	bool _spinning;

	float _toastOffset;
	
	/// <summary>
	/// Button X positions are captured before UpdateView can move the gem button to 0, so the
	/// two-button layout can be restored later.
	/// </summary>
	protected override void Awake () {
		base.Awake();
		_btnADX = btnAD.GetRectTransform().anchoredPosition.x;
		_btnGemX = btnGem.GetRectTransform().anchoredPosition.x;

		SetupLamps();
		UpdateView();
	}

	// Use this for initialization
	protected override void Start () {
		base.Start();
		ResetPrizes(true);
		SdkFenvaDex.GetInstance().SendADButtonShowEvent("playSpin");
	}

	/// <summary>
	/// Uses the first lamp's distance from the centre as the radius and places all lamps clockwise
	/// from the top.
	/// </summary>
	void SetupLamps () {
		RectTransform rt0 = trLamps.GetChild(0) as RectTransform;
		float length = rt0.anchoredPosition.magnitude;
		float rad = _lampGap * Mathf.Deg2Rad;
		for (int i = 0; i < _lampCount; ++i) {
			// For i = 6 the angle is -90 + 90 = 0 degrees, which puts that lamp at the right of
			// the rim.
			float rad2 = rad * -i + Mathf.PI/2;
			RectTransform rt = i == 0 ? rt0 : Instantiate(rt0);
			if (i != 0) {
				rt.SetParent(trLamps);
			}
			rt.SetScale(1);
			rt.SetPositionXY(Mathf.Cos(rad2)*length, Mathf.Sin(rad2)*length);
		}
	}

	void ResetPrizes (bool init = false) {
		// A fresh panel keeps the cached wheel, while a call without init always rerolls.
		if (!init || _prizeIDsEarlier == null) {
			_prizeIDsEarlier = new List<int>();
			int totalWeight = 0;
			List<int> aIDs = new List<int>();
			List<int> sIDs = new List<int>();
			// Rows are read from id 1 upward until the first missing id, so the ids must run
			// without gaps.
			for (int i = 1; i <= 99; ++i) {
				var row = DB_turntable.getRow(i.ToString());
				if (row == null) {
					break;
				}
				totalWeight += row.weight;
				switch (row.rarity) {
				case "A":
					aIDs.Add(i);
					break;
				case "S":
					sIDs.Add(i);
					break;
				}
			}

			// Slots 0 and 1 always hold one random A-rarity and one random S-rarity prize, and
			// these are never the winning slot.
			_prizeIDsEarlier.Add(Utils.RandomInList(aIDs));
			_prizeIDsEarlier.Add(Utils.RandomInList(sIDs));

			for (int i = 0; i < 4; ++i) {
				// Weighted pick: with weights 10, 30 and 60, a roll of 25 passes 10, stops at the
				// cumulative 40 and picks id 2.
				float rand = UnityEngine.Random.value*totalWeight;
				float weightSum = 0;
				int j = 1;
				for (;;) {
					weightSum += DB_turntable.getRow(j.ToString()).weight;
					if (rand <= weightSum) {
						_prizeIDsEarlier.Add(j);
						break;
					}
					++j;
				}
			}

			List<int> indexes = new List<int> {0, 1, 2, 3, 4, 5};

			Utils.Shuffle(indexes);
			// The winning prize is the first weighted draw, which sits at old position 2, so its
			// slot after the shuffle is wherever 2 landed.
			_prizeTargetIndex = indexes.IndexOf(2);

			// New slot i takes old element indexes[i], so with indexes {3,2,...} the old position
			// 2 prize moves to slot 1, matching _prizeTargetIndex.
			_prizeIDsEarlier = Utils.Map(_prizeIDsEarlier, (v, i, list) => list[indexes[i]]);
		}

		_prizeIDs = _prizeIDsEarlier;

		// Picks the spin-level column for a rarity; any rarity other than A, S, B or C yields
		// level 0.
		Func<DB_spinLevel.Item, string, int> _GetItemAttr = (item, rarity) => {
			switch (rarity) {
			case "A":
				return item.SpinA;
			case "S":
				return item.SpinS;
			case "B":
				return item.SpinB;
			case "C":
				return item.SpinC;
			}
			return 0;
		};

		_prizeIDs.Foreach((id, i, arr) => {
			var item = DB_turntable.getRow(id.ToString());
			Transform prizeT = trPrizes.GetChild(i);
			Image prize = prizeT.Find("Image").GetComponent<Image>();
			Text label = prizeT.Find("Text").GetComponent<Text>();
			switch (item.type) {
			case "coin": {
					// The coin amount is the hero price at the level listed for the player's max
					// hero level and this prize's rarity.
					int level = _GetItemAttr(DB_spinLevel.getRow(GameData.myMaxHeroLv.ToString()), item.rarity);
					BigInteger price = GameData.GetHeroPrice(level);
					_prizeValues[i] = price;
					label.text = "x" + GameData.Format(price);
					prize.sprite = sprCoin;
					prize.SetNativeSize();
				}
				break;
			case "plant": {
					int level = _GetItemAttr(DB_spinLevel.getRow(GameData.myMaxHeroLv.ToString()), item.rarity);
					// The plant level is stored so the reward callback can spawn that hero level;
					// its head sprite loads asynchronously.
					_prizeValues[i] = level;
					DB_plant.Item plantRow = DB_plant.getRow(level.ToString());
					UtilComponent.LoadResource<Sprite>("head/"+plantRow.head, (Sprite frame)=>{
						prize.sprite = frame;
						prize.SetNativeSize();
					});
					label.text = "Lv." + level;
				}
				break;
			case "gem":
				_prizeValues[i] = (int)item.rewards;
				prize.sprite = sprGem;
				label.text = "x" + item.rewards;
				prize.SetNativeSize();
				break;
			case "speedup":
				_prizeValues[i] = item.rewards;
				prize.sprite = sprAngry;
				prize.SetNativeSize();
				label.text = item.rewards + "s";
				break;
			case "drone":
				prize.sprite = sprPot;
				prize.SetNativeSize();
				label.text = "x4";
				break;
			}
		});

	}

	/// <summary>
	/// The _spinning flag blocks re-entry, closing and further paid spins until the final callback
	/// clears it.
	/// </summary>
	void OnTapSpin () {
		AudioPlayer.Click();
		if (_spinning) {
			return;
		}
		_spinning = true;

		// Spin lamps
		Sequence seq1 = DOTween.Sequence();

		// The two lamp tweens last 2.5 s and 5 s to match the wheel's two phases, ending at -1440
		// degrees.
		_lampAngle = 0;

		seq1.Append(DOTween.To(()=>_lampAngle, (float v) => {
			_lampAngle = v;
		}, -720, 2.5f).SetEase(Ease.InCubic));
		seq1.Append(DOTween.To(()=>_lampAngle, (float v) => {
			_lampAngle = v;
		}, -1440, 5).SetEase(Ease.OutCubic));

		// Dial pointer
		_dialDegree = 30;
		// Update raises the pointer threshold by 60 degrees each time the wheel passes it, and
		// starts it at 30 degrees, between slots.
		_wheelTurning = true;

		// Spin wheel
		int prize = _prizeTargetIndex;
		// Slot n sits n*60 degrees round the wheel, so target 3 gives a final angle of -1440 -
		// 180.
		int angle = prize*60;
		_wheelAngle = 0;
		Sequence seq2 = DOTween.Sequence();
		seq2.Append(DOTween.To(()=>_wheelAngle, (float v) => {
			_wheelAngle = v;
			trWheel.SetRotationZ(_wheelAngle);
		}, -720, 2.5f).SetEase(Ease.InCubic));
		// -720 is two full turns, so snapping to 0 looks the same and restarts the pointer tick
		// count.
		seq2.AppendCallback(()=>{
			trWheel.SetRotationZ(0);
			_dialDegree = 30;
			_wheelAngle = 0;
		});
		seq2.Append(DOTween.To(()=>_wheelAngle, (float v) => {
			_wheelAngle = v;
			trWheel.SetRotationZ(_wheelAngle);
		}, -1440-angle, 5).SetEase(Ease.OutCubic));
		seq2.AppendCallback(()=>{
			_wheelTurning = false;
		});
		seq2.AppendCallback(()=>{
			Transform prizeT = trPrizes.GetChild(prize);
			Sequence actionSeq = DOTween.Sequence();
			actionSeq.Append(prizeT.DOScale(new UnityEngine.Vector3(1.1f, 1.1f, 1.1f), 0.2f));
			actionSeq.Append(prizeT.DOScale(new UnityEngine.Vector3(1, 1, 1), 0.2f));
		});
		// Waits for the 0.2 s grow half of the winner's pulse before the reward popup appears.
		seq2.AppendInterval(0.2f);
		seq2.AppendCallback(()=>{
			var row = DB_turntable.getRow(_prizeIDs[prize].ToString());
			if (row.type == "plant") {
				var level = _prizeValues[prize];
				GameData.tryDropPot3(1, (int)level);
				UIHome.inst.ShowNewItem (UINewItem.ItemType.hero, "x1", level, "spin");
			} else if (row.type == "drone") {
				GameData.tryDropPot2(4);
				UIHome.inst.ShowNewItem (UINewItem.ItemType.superPot, "x4", null, "spin");
			} else if (row.type == "gem") {
				UIHome.inst.ShowNewItem (UINewItem.ItemType.gem, "x"+_prizeValues[prize], _prizeValues[prize], "spin");
			} else if (row.type == "coin") {
				BigInteger num = (BigInteger)_prizeValues[prize];
				UIHome.inst.ShowNewItem (UINewItem.ItemType.coin, "x"+GameData.Format(num), num, "spin");
			} else if (row.type == "speedup") {
				UIHome.inst.ShowNewItem (UINewItem.ItemType.angry, _prizeValues[prize]+"s", _prizeValues[prize], "spin");
			}
			_lampsFlashing = true;
		});
		// The lamps alternate for 1.5 s, then light one by one in reverse child order.
		seq2.AppendInterval(1.5f);
		seq2.AppendCallback(()=>{
			_lampsFlashing = false;
			TurnOffLamps();
			StartCoroutine(LightUpLampsGradually());
		});
		// 24 × 0.025 + 0.5 = 1.1 s, enough for the 0.6 s light-up coroutine to finish.
		seq2.AppendInterval(_lampCount * 0.025f + 0.5f);
		// The next wheel is drawn only after the reward, so the shown prizes never change
		// mid-spin.
		seq2.AppendCallback(()=>{
			ResetPrizes();
			trWheel.SetRotationZ(0);
		});
		seq2.AppendInterval(0.15f);
		seq2.AppendCallback(()=>{
			TurnOffLamps();
			_spinning = false;
		});
	}

	float _dialDegree;

	void Update () {
		if (_wheelTurning) {
			bool update = false;
			// With the threshold at 30 and the wheel at -95, the loop runs twice to reach 150 but
			// ticks the pointer only once.
			while (-_wheelAngle > _dialDegree) {
				_dialDegree += 60;
				update = true;
			}
			if (update) {
				DialPointer();
			}
			// At 15 degrees per lamp the tween's -1440 degrees step the chase 96 times, four laps
			// of 24 lamps.
			int lampIndex = (int)(-_lampAngle/_lampGap);
			if (lampIndex != _lampIndex) {
				_lampIndex = lampIndex;
				SpinLamps();
			}
		}
		if (_lampsFlashing) {
			// Every 0.08 s or more the flag toggles between 0 and 1, swapping which alternate
			// lamps are lit.
			if ((_flashLampDt += Time.deltaTime) > 0.08) {
				_flashLampDt = 0;
				FlashLamps(_flashLampFlag = _flashLampFlag == 0 ? 1 : 0);
			}
		}
	}

	/// <summary>
	/// Killing the tween ids used here stops a swing still running, so each crossing restarts the
	/// pointer from 0: 20 degrees out in 0.05 s and back in 0.08 s.
	/// </summary>
	void DialPointer () {
		DOTween.Kill("dial1");
		DOTween.Kill("dial2");
		DOTween.Kill("dial3");
		float angle = 0;
		Sequence seq = DOTween.Sequence().SetId("dial1");
		seq.Append(DOTween.To(()=>angle, (float v) => {
			angle = v;
			trPointer.SetRotationZ(v);
		}, 20, 0.05f)).SetEase(Ease.Linear).SetId("dial2");
		seq.Append(DOTween.To(()=>angle, (float v) => {
			angle = v;
			trPointer.SetRotationZ(v);
		}, 0, 0.08f)).SetEase(Ease.Linear).SetId("dial3");
		AudioPlayer.PlaySound("spin");
	}

	/// <summary>
	/// Lights two runs of six lamps half the ring apart, trailing back from _lampIndex, and turns
	/// off the rest; ModPositive keeps negative offsets in 0..count-1.
	/// </summary>
	void SpinLamps () {
		int count = trLamps.childCount;
		int start = 0;
		int mid = count/2;
		for (int i = start; i < start+6; ++i) {
			int j = Utils.ModPositive (_lampIndex-i, count);
			(trLamps.GetChild(j).GetComponent<Image>()).sprite = sprLamp2;
		}
		for (int i = mid; i < mid+6; ++i) {
			int j = Utils.ModPositive (_lampIndex-i, count);
			(trLamps.GetChild(j).GetComponent<Image>()).sprite = sprLamp2;
		}
		for (int i = start+6; i < mid; ++i) {
			int j = Utils.ModPositive (_lampIndex-i, count);
			(trLamps.GetChild(j).GetComponent<Image>()).sprite = sprLamp1;
		}
		for (int i = mid+6; i < count; ++i) {
			int j = Utils.ModPositive (_lampIndex-i, count);
			(trLamps.GetChild(j).GetComponent<Image>()).sprite = sprLamp1;
		}
	}

	/// <summary>
	/// j of 0 lights the odd-index lamps and j of 1 the even-index ones.
	/// </summary>
	void FlashLamps (int j) {
		for (int i = 0; i < _lampCount; ++i) {
			(trLamps.GetChild(i).GetComponent<Image>()).sprite = (i+j) % 2 == 0 ? sprLamp1 : sprLamp2;
		}
	}

	void TurnOffLamps () {
		foreach (Transform t in trLamps) {
			(t.GetComponent<Image>()).sprite = sprLamp1;
		}
	}

	IEnumerator LightUpLampsGradually () {
		int count = trLamps.childCount;
		for (int i = 0; i < count; ++i) {
			yield return new WaitForSeconds(0.025f);
			(trLamps.GetChild(count-1-i).GetComponent<Image>()).sprite = sprLamp2;
		}
	}

	float _lampAngle;
	int _lampIndex;
	float _wheelAngle;

	bool _wheelTurning;
	bool _lampsFlashing;
	float _flashLampDt;
	int _flashLampFlag;

	public override void OnTapBtnClose () {
		if (!_spinning) {
			base.OnTapBtnClose();
		}
	}

	void UpdateViewAD() {
		// Shows the ads left, so a count of 1 reads "2/3".
		txtAD.text = string.Format("{0}/3", 3-Context.persistent.spinADCount);
	}

	/// <summary>
	/// True below three ad spins, or when the last reset date is not today, since UpdateView will
	/// zero the count on the next open.
	/// </summary>
	public static bool HasADTimes()
    {
		return Context.persistent.spinADCount >= 3 ? !DateTime.Now.ToShortDateString().Equals(Context.persistent.spinADResetTime.ToShortDateString()) : true;
    }

	DateTime _dateTo;
	int _timeUpdate;
	void UpdateView()
    {
		// Comparing short date strings resets the count once per calendar day.
		if (DateTime.Now.ToShortDateString() != Context.persistent.spinADResetTime.ToShortDateString())
        {
			Context.persistent.spinADCount = 0;
			Context.persistent.spinADResetTime = DateTime.Now;
        }
		
		txtADTime.text = "";
		if (Context.persistent.spinADCount >= 3) {
			btnAD.gameObject.SetActive(false);
			txtAD.gameObject.SetActive(false);
			btnGem.GetRectTransform().SetPositionX(0);

			// The countdown targets the next local midnight and refreshes every 0.3 s.
			_dateTo = DateTime.Now.Date;
			_dateTo += new TimeSpan(1,0,0,0);
			_timeUpdate = Ticker.Schedule(0.3f, UpdateTime);
		} else {
			btnAD.gameObject.SetActive(true);
			txtAD.gameObject.SetActive(true);
			btnAD.GetRectTransform().SetPositionX(_btnADX);
			btnGem.GetRectTransform().SetPositionX(_btnGemX);

			UpdateViewAD();
		}

	}

	/// <summary>
	/// Once midnight passes, the count is cleared, the ticker is stopped and the layout is rebuilt
	/// with the ad button.
	/// </summary>
	void UpdateTime()
    {
		if (_dateTo <= DateTime.Now)
        {
			Context.persistent.spinADCount = 0;
			Ticker.Unschedule(_timeUpdate);
			UpdateView();
			return;
        }
		var time = (_dateTo - DateTime.Now);
		txtADTime.text = Context.GetText("spin-ad-cd", time.ToString(@"hh\:mm\:ss"));
	}

	public void OnTapAD () {
		if (_spinning) {
			return;
		}
		// The spin only starts after the ad reports success; the third use swaps to the gem-only
		// layout and refreshes the home screen flag.
		Context.TryShowRAD("playSpin").Then((ok)=>{
			if (ok) {
				var persistent = Context.persistent;
				int v = ++persistent.spinADCount;
				if (v >= 3) {
					UpdateView();
					UIHome.inst.UpdateSpinFlag();
				} else {
					UpdateViewAD();
				}
				OnTapSpin();
			}
		});
	}

	public void OnTapGem() {
		if (_spinning) {
			return;
		}
		// A gem spin costs 5 gems and starts only if SpendGems succeeds.
		if (GameData.SpendGems(5, "spin"))
        {
			OnTapSpin();
		}
	}

    void OnDestroy()
    {
        // The schedule id stays 0 unless the countdown was started, so this only unschedules an
        // active countdown.
        if (_timeUpdate > 0)
        {
			Ticker.Unschedule(_timeUpdate);
        }
    }
}
