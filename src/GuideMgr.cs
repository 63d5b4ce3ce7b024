/*
 * Runs a step-by-step new-player tutorial using only static state. Start collects every Guide
 * child, including inactive ones. For a new player it pauses EnemyMgr and opens the first step;
 * for anyone else it hides itself. openGuide shows the matching Guide and points a gesture hint at
 * its target or between hero slots. checkStep is called from elsewhere after player actions: it
 * tests the current step's condition against HeroMgr data and advances through changeGuide, which
 * closes the current guide and opens the next. Start must fill guides before any step opens, and
 * closeGuide needs curGuide set.
 */
using System.Linq;
using UnityEngine;

public class GuideMgr : UnityEngine.MonoBehaviour {
	public enum GuideStep {
		None,
		Add_One,
		Add_Two,
		Merge,
		ClaimCoin,
		Move,
		Add_Three,
		Add_Four,

		TapDrone,
		GetDroneReward,
	}
	/// <summary>
	/// Filled in Start; openGuide only finds steps whose Guide is in this list.
	/// </summary>
	public static System.Collections.Generic.List<Guide> guides = new System.Collections.Generic.List<Guide>();
	/// <summary>
	/// Gates checkStep, which does nothing while false; cleared when either guide sequence
	/// finishes.
	/// </summary>
	public static bool isActivating = false;
	public static Guide curGuide;
	public static GuideStep curStep = GuideStep.Add_One;

	void Start() {
		// Passing true includes inactive children, so guides hidden in the scene are still found.
		guides = this.GetComponentsInChildren<Guide>(true).ToList();
		if (Context.playerType == PlayerType.new_player) {
			isActivating = true;
			// Enemies stay stopped for the whole tutorial and resume only when Add_Four completes.
			EnemyMgr.running = false;
			openGuide(GuideStep.Add_One);
		} else {
			base.gameObject.SetActive(false);
		}
	}

	public static void openGuide(GuideStep step) {
		// Clears any running hint before the new one starts.
		GestureMgr.stopAll();
		curStep = step;

		// If several guides share a step, all are shown and curGuide ends as the last; if none
		// match, curGuide keeps the previous guide and the hint below uses its target.
		foreach (Guide g in guides) {
			if (g.step == step) {
				curGuide = g;
				g.gameObject.SetActive(true);
			}
		}

		switch (curStep) {
			case GuideStep.Add_One:
				GestureMgr.tapGuide(curGuide.target.gameObject);
				Context.LogEvent("gt_guide",
					"guide_id", 1,
					"guide_name", "购买植物1"
				);
				break;
			case GuideStep.Add_Two:
				GestureMgr.tapGuide(curGuide.target.gameObject);
				Context.LogEvent("gt_guide",
					"guide_id", 2,
					"guide_name", "购买植物2"
				);
				break;
			case GuideStep.Merge:
				// The drag hint runs from slot 1 to slot 0; the Move step below runs from slot 0
				// to slot 3, which is the slot checkStep watches.
				GestureMgr.moveGuide(Game.heroSlotsList[1], Game.heroSlotsList[0]);
				Context.LogEvent("gt_guide",
					"guide_id", 3,
					"guide_name", "合成植物"
				);
				break;
			case GuideStep.ClaimCoin:
				GestureMgr.tapGuide(curGuide.target.gameObject);
				Context.LogEvent("gt_guide",
					"guide_id", 4,
					"guide_name", "领取奖励"
				);
				break;
			case GuideStep.Move:
				GestureMgr.moveGuide(Game.heroSlotsList[0], Game.heroSlotsList[3]);
				Context.LogEvent("gt_guide",
					"guide_id", 5,
					"guide_name", "移动植物"
				);
				break;
			case GuideStep.Add_Three:
				GestureMgr.tapGuide(curGuide.target.gameObject);
				Context.LogEvent("gt_guide",
					"guide_id", 6,
					"guide_name", "购买植物3"
				);
				break;
			case GuideStep.Add_Four:
				GestureMgr.tapGuide(curGuide.target.gameObject);
				Context.LogEvent("gt_guide",
					"guide_id", 7,
					"guide_name", "购买植物4"
				);
				break;
			case GuideStep.TapDrone:
				// The hint is delayed half a second, and the lambda reads curGuide when it fires.
				// The drone steps log no analytics event.
				UtilComponent.SetTimeout(.5f, () => {
					GestureMgr.tapGuide(curGuide.target.gameObject);
				});
				break;
			case GuideStep.GetDroneReward:
                GestureMgr.tapGuide(GuideMgr.curGuide.target.gameObject);
                break;
		}

	}

	public static void closeGuide() {
		GuideMgr.curGuide.gameObject.SetActive(false);
    }

	public static void changeGuide(GuideStep step) {
		print(curStep + "complete");
		closeGuide();
		openGuide(step);
	}

	/// <summary>
	/// Each case either leaves the step unchanged or moves to the next; the conditions count plants
	/// by level, not by slot.
	/// </summary>
	public static void checkStep() {
		if (!isActivating) return;
		switch (curStep) {
			case GuideStep.Add_One:
				if (checkPlantAmount(1, 1)) {
					changeGuide(GuideStep.Add_Two);
				}
				break;
			case GuideStep.Add_Two:
				if (checkPlantAmount(1, 2)) {
					changeGuide(GuideStep.Merge);
                    // Buying stays disabled through Merge, ClaimCoin and Move, so the player can't
                    // add plants that would break the slot hints; it is re-enabled when Move
                    // completes.
                    UIHome.inst.btnBuy.enabled = false;
				}
				break;
			case GuideStep.Merge:
				// Merge completes once any level-2 plant exists. Instead of changeGuide, it closes
				// the guide and opens ClaimCoin after two seconds, raising the gesture node to the
				// last sibling so the hint draws above the UI.
				if (checkPlantAmount(2, 1)) {
					print(curStep + "complete");
					closeGuide();
					GestureMgr.stopAll();
					UtilComponent.SetTimeout(2, () => {
						openGuide(GuideStep.ClaimCoin);
						UIHome.inst.gestureNode.transform.SetAsLastSibling();
					});
				}
				break;
			case GuideStep.ClaimCoin:
				// ClaimCoin has no condition, so the first checkStep call while on this step
				// advances it.
				print("ClaimCoin");
				changeGuide(GuideStep.Move);
				break;
			case GuideStep.Move:
				if (HeroMgr.heroIDs[3] > 0) {
                    UIHome.inst.btnBuy.enabled = true;
					changeGuide(GuideStep.Add_Three);
				}
				break;
			case GuideStep.Add_Three:
				// Needs a level-1 and a level-2 plant at the same time; Add_Four needs two
				// level-1s and one level-2.
				if (checkPlantAmount(1, 1) && checkPlantAmount(2, 1)) {
					changeGuide(GuideStep.Add_Four);
				}
				break;
			case GuideStep.Add_Four:
				if (checkPlantAmount(1, 2) && checkPlantAmount(2, 1)) {
					print("new player guide over");
					UIToast.Show(Texts.guideOver);
					curStep = GuideStep.None;
					isActivating = false;
					EnemyMgr.running = true;
					curGuide.gameObject.SetActive(false);
					// Finds the object by name.
					GameObject.Find("Guide").SetActive(false);
					// Puts the gesture node one index below the container's index, undoing the
					// SetAsLastSibling from the ClaimCoin step; for example, container index 5
					// gives gesture index 4.
					var s = UIHome.inst.container.transform.GetSiblingIndex() - 1;
					UIHome.inst.gestureNode.transform.SetSiblingIndex(s);
					GestureMgr.stopAll();
				}
				break;
			case GuideStep.TapDrone:
				changeGuide(GuideStep.GetDroneReward);
				break;
			case GuideStep.GetDroneReward:
                print("drone guide over");
                curStep = GuideStep.None;
                isActivating = false;
                curGuide.gameObject.SetActive(false);
                GameObject.Find("Guide").SetActive(false);
                var s2 = UIHome.inst.container.transform.GetSiblingIndex() - 1;
                UIHome.inst.gestureNode.transform.SetSiblingIndex(s2);
                GestureMgr.stopAll();
				break;
		}
	}

	/// <summary>
	/// Counts heroes whose level equals level and compares against amount. For example, levels 1,
	/// 1, 2 and 0 make (1, 2) true and (2, 2) false. Empty slots have level 0 and count only when 0
	/// is asked.
	/// </summary>
	public static bool checkPlantAmount(int level, int amount) {
		var val = 0;
		foreach (var hero in HeroMgr.heroes) {
			if (hero.level == level) {
				val++;
			}
		}
		return val >= amount;
	}
}
