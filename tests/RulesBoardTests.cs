using System;
using System.Linq;
using Xunit;
using static RulesGame;

// The board's rules (HeroMgr), called as DragMgr calls them on a drop: move, swap, merge, refusals, pots.
[Collection("game state")]
public class RulesBoardTests
{
    public RulesBoardTests() => Fresh();

    static int[] Saved => Context.persistent.heroIDs.Take(6).ToArray();
    static string Shown(int slot) => HeroMgr.heroes[slot].textLevel.text;

    // As DragMgr.OnEndDrag ends a drag on a slot: the dragged plant's view is refreshed, then the move is made.
    static void Drop(int from, int to)
    {
        HeroMgr.heroes[from].updateStatus();
        HeroMgr.moveHero(from, to);
    }

    [Fact]
    public void ADropIsRefusedOnItselfOnALockedSlotOrAtLevel60()
    {
        Board(3, 5, 0, 60, 60);
        Drop(0, 0);
        Drop(0, 5);
        Drop(3, 4);
        Frames(60);
        Assert.Equal(new[] { 3, 5, 0, 60, 60, -1 }, HeroMgr.heroIDs.Take(6));
        Assert.Equal("Lv.3", Shown(0));
        Assert.Equal(0, Context.persistent.GetQuestProgress(QuestData.EQuest.Merge));
    }

    [Fact]
    public void TwoOfALevelMergeIntoTheNextAfterTheAnimationAndTheSlotTakesNothingMeanwhile()
    {
        GameData.myMaxHeroLv = Context.persistent.heroMaxLv = 4;
        Board(3, 3, 4);
        Drop(0, 1);
        Assert.Equal(new[] { 0, 4, 4, -1, -1, -1 }, Saved);
        // While the merge plays, the slot takes nothing more.
        Drop(2, 1);
        Assert.Equal(new[] { 0, 4, 4, -1, -1, -1 }, Saved);
        Frames(60);
        Assert.Equal("Lv.4", Shown(1));
        Assert.Equal(1, Context.persistent.GetQuestProgress(QuestData.EQuest.Merge));
        Assert.Equal(1, Context.persistent.GetHeroesGotHistory(4));
        Assert.Null(Panel<UINewHero>());
        Assert.Equal(4, GameData.myMaxHeroLv);
    }

    [Fact]
    public void APlantBoughtIntoASlotEmptiedEarlierIsLive()
    {
        Board(1, 0);
        Drop(0, 1);
        Frames(2);
        Assert.True(UIHome.TryBuyHero());
        Frames(3);
        var plant = HeroMgr.heroes[0];
        Assert.Equal(new[] { 1, 1 }, HeroMgr.heroIDs.Take(2));
        // HeroBase.Update (targeting, attacks, the angry look) runs only with the armature found.
        Assert.NotNull(plant.armature);
        GameData.addAngryTime("test");
        Frames(2);
        Assert.True(plant.fxAngry.activeSelf);
        GameData._angryTime = 0;
    }

    [Fact]
    public void FreeSlotsGetQueuedPotsFirstThenAnAirdropFromTheTableAndAPotOpensIntoItsLevel()
    {
        Board(0, 0);
        Context.persistent.pot3 = new[] { 6 };
        Context.persistent.pot2 = new[] { 4, 4 };
        Frames(1);
        Assert.Equal(new[] { 6, 0 }, HeroMgr.heroIDs.Take(2));
        Assert.Empty(Context.persistent.pot3);
        Assert.True(HeroMgr.heroes[0].isPot);
        Frames(1);
        Frames(1);
        Assert.Equal(new[] { 6, 4, -1 }, Saved.Take(3));
        Assert.Equal(new[] { 4 }, Context.persistent.pot2);
        // Unopened, a pot opens itself after 8 s.
        Frames(85, 0.1f);
        Assert.False(HeroMgr.heroes[0].isPot);
        Assert.Equal("Lv.6", Shown(0));
        Assert.Equal("Lv.4", Shown(1));
        // The drone's bonus for 3 gems queues four super pots of DB_droneRewards' level for the best plant (best 4: level 2).
        Context.persistent.pot2 = new int[0];
        Context.persistent.heroMaxLv = 4;
        GameData.myGems = 3;
        UIHome.inst.droneContainer.SetActive(true);
        UIHome.inst.droneContainer.GetComponentInChildren<Drone>().onTap();
        Frames(3);
        Panel<UIUAVBonus>().onTapGem();
        Assert.Equal(new[] { 2, 2, 2, 2 }, Context.persistent.pot2);
        Assert.Equal(0, GameData.myGems);
        Assert.False(UIHome.inst.droneContainer.activeSelf);
        // With nothing queued, a pot drops every 16 s, its level from DB_airdrop for the best level (best 6: level 2).
        Context.persistent.pot2 = new int[0];
        Context.persistent.heroMaxLv = 6;
        Board(0, 0);
        Context.persistent.lastGiftPlantTime = DateTime.Now.AddSeconds(-15);
        Frames(1);
        Assert.Equal(0, HeroMgr.heroIDs[0]);
        Context.persistent.lastGiftPlantTime = DateTime.Now.AddSeconds(-17);
        Frames(1);
        Assert.Equal(new[] { 2, 0 }, HeroMgr.heroIDs.Take(2));
        Assert.True((DateTime.Now - Context.persistent.lastGiftPlantTime).TotalSeconds < 2);
        Frames(85, 0.1f);
    }
}

[Collection("game state")]
public class RulesHintTests
{
    public RulesHintTests() => Fresh();

    [Fact]
    public void AHintStartedOverARunningOneReplacesItSoStoppingEndsEveryHint()
    {
        var finger = UIHome.inst.gestureNode.transform.Find("finger").GetComponent<UnityEngine.CanvasGroup>();
        // The drone step's delayed tap hint lands after a quick tap has already started the next step's hint.
        GestureMgr.tapGuide(UIHome.inst.droneContainer);
        GestureMgr.tapGuide(UIHome.inst.btnBuy.gameObject);
        Frames(10);
        GestureMgr.stopAll();
        Frames(180);
        Assert.Equal(0, finger.alpha);
    }
}

[Collection("game state")]
public class RulesDragTests
{
    public RulesDragTests() => Fresh();

    static UnityEngine.Vector2 At(UnityEngine.GameObject go)
    {
        var t = (UnityEngine.RectTransform)go.transform;
        return t.TransformPoint(t.rect.center);
    }

    static void Drag(UnityEngine.Vector2 from, UnityEngine.Vector2 to)
    {
        UnityEngine.EventSystems.InputSim.Down(from);
        Frames(1);
        for (var i = 1; i <= 10; i++)
        {
            UnityEngine.EventSystems.InputSim.Move(UnityEngine.Vector2.Lerp(from, to, i / 10f));
            Frames(1);
        }
        UnityEngine.EventSystems.InputSim.Up(to);
        Frames(1);
    }

    [Fact]
    public void ADropAwayFromEverySlotPutsThePlantBackAndTheNextDragFromAnEmptySlotMovesNothing()
    {
        Board(0, 0, 0, 0, 3);
        var slot = Enumerable.Range(0, 12).Select(i => At(HeroMgr.heroes[i].gameObject)).ToArray();
        Drag(slot[4], slot[4] + new UnityEngine.Vector2(0, 400));
        Frames(2);
        Assert.Equal(3, HeroMgr.heroIDs[4]);
        Assert.Equal(HeroMgr.heroes[4].defaultPosition, HeroMgr.heroes[4].rTransform.anchoredPosition);
        Drag(slot[0], slot[3]);
        Assert.Equal(new[] { 0, 0, 0, 0, 3, -1 }, Context.persistent.heroIDs.Take(6));
    }
}
