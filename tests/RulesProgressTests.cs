/*
 * Plays waves through EnemyMgr by hand to check several things: how winning or losing a wave moves
 * the level and wave, what the boss panel pays, what bullet skills do to an animal, and how quests
 * and achievements count, pay and drop out. Spawn drives EnemyMgr.update in fixed steps until a
 * row has spawned. End settles a wave by setting Game.defendSuccess and then destroying each
 * animal, the point where the manager moves on. Frames then lets the UI and the save catch up
 * before labels, coins and saved values are read. Tests that move the level put it back to 1 at
 * the end, because the game state is shared.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static RulesGame;

// Wave and level progression (EnemyMgr), quests and achievements (QuestData, PlayerPersistent, their panel rows).
[Collection("game state")]
public class RulesProgressTests
{
    /// <summary>
    /// Each test starts from the reset game state.
    /// </summary>
    public RulesProgressTests() => Fresh();

    // Spawns a wave as EnemyMgr.update does, one animal per spawn interval (`spawns` intervals, enough for the whole
    // row unless fewer are given), and returns them in spawn order.
    static List<Enemy> Spawn(int level, int wave, int spawns = 30)
    {
        // Clearing the list, the private wave-over flag and the spawn index lets a new wave start
        // even if the last one stopped mid-spawn.
        EnemyMgr.enemies.Clear();
        Set(typeof(EnemyMgr), "isWaveOver", false);
        Set(typeof(EnemyMgr), "spawnIndex", 0);
        Context.persistent.level = level;
        EnemyMgr.wave = wave;
        EnemyMgr.running = true;
        // Each update of 10 covers one spawn interval, so 30 calls spawn up to 30 animals.
        for (var i = 0; i < spawns; i++) EnemyMgr.update(10);
        EnemyMgr.running = false;
        return EnemyMgr.enemies.ToList();
    }

    static void End(List<Enemy> wave, bool defended)
    {
        // The outcome is set before the animals are destroyed, since the wave is judged when the
        // last one goes.
        Game.defendSuccess = defended;
        foreach (var e in wave) EnemyMgr.destroyZombie(e);
    }

    static string WaveLabel => UIHome.inst.lblWave.text;

    [Fact]
    public void AClearedWaveAdvancesAndALostOneGoesBackToWave1KeepingTheFurthestSaved()
    {
        // Row 1_1: five of animal 1, then one small boss of animal 2.
        var wave = Spawn(1, 1);
        Assert.Equal(new[] { 1, 1, 1, 1, 1, 2 }, wave.Select(e => e.level));
        Assert.Equal(new[] { false, false, false, false, false, true }, wave.Select(e => e.isSmallBoss));
        // Removing one animal does not end the wave.
        EnemyMgr.destroyZombie(wave[0]);
        Assert.Equal(1, EnemyMgr.wave);
        End(wave.Skip(1).ToList(), true);
        Assert.Equal(2, EnemyMgr.wave);
        Assert.Equal(1, Context.persistent.GetQuestProgress(QuestData.EQuest.Win));
        // Seventy frames let the saved wave and the label catch up.
        Frames(70);
        Assert.Equal(2, Context.persistent.wave);
        Assert.Equal("2/3", WaveLabel);

        // On an empty board the animals walk past the path's end.
        Board(0, 0, 0, 0, 0);
        // Row 1_2 holds eight animals.
        wave = Spawn(1, 2);
        Assert.Equal(8, wave.Count);
        // Sixty simulated seconds let them all walk out.
        Frames(600, 0.1f);
        Assert.Empty(EnemyMgr.enemies);
        // A loss sends the wave back to 1, but the saved wave keeps 2, the furthest reached, and
        // Win is not counted again.
        Assert.Equal(1, EnemyMgr.wave);
        Assert.Equal("1/3", WaveLabel);
        Assert.Equal(2, Context.persistent.wave);
        Assert.Equal(1, Context.persistent.level);
        Assert.Equal(1, Context.persistent.GetQuestProgress(QuestData.EQuest.Win));
        Assert.True(Game.defendSuccess);
    }

    [Fact]
    public void TheBossWaveWinPaysThroughItsPanelAndOpensTheNextLevelALostOnePaysForTheDamage()
    {
        // The angry-boost effect on the home button, which is on while the boss wave is next.
        var fx = UIHome.inst.btnAngry.transform.Find("FX_Angry1").gameObject;
        End(Spawn(1, 2), true);
        Frames(70);
        Assert.Equal("3/3", WaveLabel);
        Assert.True(fx.activeSelf);
        // Clears the session flag so the level-up below can show the rating prompt.
        Set(typeof(UIRatings), "_showed", false);

        var boss = Spawn(1, 3).Single();
        Assert.True(boss.isBigBoss);
        // A fixed killedMoney makes the payout known in advance.
        boss.killedMoney = 500;
        End(new List<Enemy> { boss }, true);
        Frames(3);
        Assert.Equal("+500", Panel<UIBossWin>().lblCoin.text);
        Assert.False(fx.activeSelf);
        Frames(60, 0.1f);
        // Coins go from the starting 1000 to 1500 with the boss's 500.
        Assert.Equal(1500, GameData.myCoins);
        Assert.Equal(2, Context.persistent.level);
        Assert.Equal(1, Context.persistent.wave);
        Assert.Equal("1/4", WaveLabel);
        Assert.Equal("2", UIHome.inst.lblLevelCrt.text);
        // A level-up is when the rating prompt is due.
        Assert.NotNull(Panel<UIRatings>());

        // Level 2's boss wave is wave 4, which matches the 1/4 label.
        boss = Spawn(2, 4).Single();
        boss.killedMoney = 100;
        boss.maxHP = 200;
        boss.HP = 50;
        // Lost with 50 of 200 HP left, so 150 of the boss's HP was dealt (75%), and the panel pays
        // 75 of its 100.
        End(new List<Enemy> { boss }, false);
        Frames(3);
        Assert.Equal("+75", Panel<UIBossWin>().lblCoin.text);
        Frames(60, 0.1f);
        Assert.Equal(1575, GameData.myCoins);
        // A loss keeps level 2 and sends the wave back to 1.
        Assert.Equal(2, Context.persistent.level);
        Assert.Equal(1, EnemyMgr.wave);

        // The last level stays the last.
        End(Spawn(60, 5), true);
        Frames(60, 0.1f);
        Assert.Equal(60, Context.persistent.level);
        Assert.Equal(1, EnemyMgr.wave);
        Assert.Equal("60", UIHome.inst.lblLevelNxt.text);
        // Puts level 1 back for later tests.
        Context.persistent.level = 1;
        UIHome.inst.UpdateLevel(1);
    }

    [Fact]
    public void GoingToALevelMidWaveEndsTheWaveWhenItsRowIsAlreadySpawned()
    {
        // Three of row 1_1's six animals are out when the test menu goes to wave 3, whose row has one.
        Spawn(1, 1, 3);
        EnemyMgr.running = true;
        // The test-menu field takes level and wave separated by a space.
        UIHome.inst.txtGmLevel.text = "1 3";
        UIHome.inst.OnGMGotoLevel();
        // A single update after the jump: wave 3's row has one animal and three are already out,
        // so the wave can end without more spawns.
        EnemyMgr.update(10);
        EnemyMgr.running = false;
        // Settling the three as a win shows the boss panel, since wave 3 is the boss wave.
        End(EnemyMgr.enemies.ToList(), true);
        Frames(3);
        Assert.NotNull(Panel<UIBossWin>());
        Frames(60, 0.1f);
        Context.persistent.level = 1;
        UIHome.inst.UpdateLevel(1);
    }

    [Fact]
    public void ABulletsSkillSlowsDoublesTheDamageOrFreezes()
    {
        var wave = Spawn(1, 1);
        Frames(2);
        // The first three animals of row 1_1 are all animal 1 and start with the same HP.
        var hp = wave[0].HP;
        foreach (var (skill, e) in new[] { (1, wave[0]), (2, wave[1]), (3, wave[2]) })
        {
            // A shot fired where the animal stands, as HeroBase.shootOnce fires one.
            var b = DirectBullet.getOne().GetComponent<DirectBullet>();
            b.transform.SetParent(Game.inst.bulletLayer.transform);
            b.rTransform.anchoredPosition = e.rTransform.anchoredPosition;
            b.setTarget(e);
            // Power 10 with a skill: 1 slows, 2 doubles the damage and 3 freezes.
            b.power = 10;
            b.hasSkill = true;
            b.skillID = skill;
        }
        Frames(1);
        // After one frame skill 1 halves the speed and skill 2 takes 20. Skill 3 sets the speed to
        // 0 and takes only the plain 10.
        Assert.Equal(0.5f, (float)Get(typeof(Enemy), "_slowDownScale", wave[0]));
        Assert.Equal(hp - 20, wave[1].HP);
        Assert.Equal(0f, (float)Get(typeof(Enemy), "_slowDownScale", wave[2]));
        Assert.Equal(hp - 10, wave[2].HP);
        Frames(70);
        // Seventy frames later the slow has worn off.
        Assert.Equal(1f, (float)Get(typeof(Enemy), "_slowDownScale", wave[0]));
        End(wave, true);
        Frames(70);
    }

    [Fact]
    public void APlantShootsOnceOnEachAttackFrameHoweverOftenItsViewIsRefreshed()
    {
        Board(5);
        var plant = HeroMgr.heroes[0];
        // As DragMgr refreshes the plant on each drop away from the slots.
        plant.updateStatus();
        plant.updateStatus();
        var wave = Spawn(1, 1, 1);
        // Aims the plant straight at the first animal instead of waiting for it to find one.
        Set(typeof(HeroBase), "_attackTarget", wave[0], plant);
        int Shots() => Game.inst.bulletLayer.GetComponentsInChildren<Bullet>().Length;
        var before = Shots();
        // Fires the armature's frame event "A" as the attack animation would. One event must add
        // exactly one bullet, however many times updateStatus ran.
        Call(typeof(DragonBones.UnityArmatureComponent), "Dispatch", plant.armature, DragonBones.EventObject.FRAME_EVENT, "A");
        Assert.Equal(before + 1, Shots());
        End(wave, true);
        Frames(70);
    }

    [Fact]
    public void AQuestIsClaimableAtItsTargetPaysOnceAndThenStopsCounting()
    {
        var p = Context.persistent;
        // 19 merges and 3 wins leave Merge one short of its target of 20 and Win below its target
        // of 10.
        for (var i = 0; i < 19; i++) p.AddQuestProgress(QuestData.EQuest.Merge);
        p.AddQuestProgress(QuestData.EQuest.Win, 3);
        Assert.False(QuestData.HasQuestClaimable());
        Assert.False(UIHome.inst.tagQuest.activeSelf);
        // The twentieth merge makes the quest claimable and lights the home tag.
        p.AddQuestProgress(QuestData.EQuest.Merge);
        Assert.True(QuestData.HasQuestClaimable());
        Assert.True(UIHome.inst.tagQuest.activeSelf);

        UIHome.inst.OnTapQuest();
        Frames(3);
        var rows = Panel<UIQuest>().GetComponentsInChildren<UIQuestItem>().ToDictionary(r => r.type);
        Assert.Equal("20/20", rows[QuestData.EQuest.Merge].lblProgress.text);
        Assert.True(rows[QuestData.EQuest.Merge].imgBtn.gameObject.activeSelf);
        Assert.Equal("3/10", rows[QuestData.EQuest.Win].lblProgress.text);
        Assert.False(rows[QuestData.EQuest.Win].imgBtn.gameObject.activeSelf);
        // Coin quests pay half the price of the plant three below the best (at least plant 1); the AD quest 5 gems.
        Assert.Equal("x 50", rows[QuestData.EQuest.Merge].lblReward.text);
        Assert.Equal("x 5", rows[QuestData.EQuest.AD].lblReward.text);
        rows[QuestData.EQuest.Merge].OnTapClaim();
        Frames(3);
        Assert.Equal("x50", Panel<UINewItem>().lblName.text);
        Panel<UINewItem>().OnTapClaim();
        Assert.Equal(1050, GameData.myCoins);
        // A claimed quest holds -1, and further merges leave it there.
        Assert.Equal(-1, p.GetQuestProgress(QuestData.EQuest.Merge));
        p.AddQuestProgress(QuestData.EQuest.Merge);
        Assert.Equal(-1, p.GetQuestProgress(QuestData.EQuest.Merge));
        Assert.False(QuestData.HasQuestClaimable());
        Assert.False(UIHome.inst.tagQuest.activeSelf);
        // Quests stay available until Login, Win and AD are also marked done.
        Assert.True(QuestData.HasQuestAvailable());
        foreach (var q in new[] { QuestData.EQuest.Login, QuestData.EQuest.Win, QuestData.EQuest.AD }) p.MarkQuestCompleted(q);
        Assert.False(QuestData.HasQuestAvailable());
    }

    [Fact]
    public void AnAchievementPaysEachTierAtItsCountOfThatPlantAndLeavesTheListWhenAllAreClaimed()
    {
        // DB_achievementAwards: row 1 (plant 4) has one tier, row 2 (plant 7) five, row 13 four, row 15 two.
        Assert.Equal(new[] { 1, 5, 4, 2 }, new[] { 1, 2, 13, 15 }.Select(QuestData.GetAchievementSubCount));
        var p = Context.persistent;
        Assert.Equal(new[] { 1, 2, 3, 4, 5 }, QuestData.CreateAchievementData().Select(a => a.id));
        // Four of plant 4 are one short of row 1's single tier.
        for (var i = 0; i < 4; i++) p.AddHeroGotHistory(4);
        Assert.False(QuestData.HasAchievementsClaimable());
        p.AddHeroGotHistory(4);
        Assert.True(QuestData.HasAchievementsClaimable());
        p.MarkAchievementClaimed(1, 1);
        Assert.False(QuestData.HasAchievementsClaimable());
        // Row 1's only tier is claimed, so it leaves the list and row 6 moves in.
        Assert.Equal(new[] { 2, 3, 4, 5, 6 }, QuestData.CreateAchievementData().Select(a => a.id));
        // Row 2 with its first tier claimed: the next needs 20 plants of level 7 and pays 3 gems.
        p.MarkAchievementClaimed(2, 1);
        for (var i = 0; i < 19; i++) p.AddHeroGotHistory(7);
        Assert.False(QuestData.HasAchievementsClaimable());
        p.AddHeroGotHistory(7);
        Assert.True(QuestData.HasAchievementsClaimable());
        Assert.True(UIHome.inst.tagQuest.activeSelf);

        UIHome.inst.OnTapQuest();
        Frames(3);
        var row = Panel<UIQuest>().GetComponentsInChildren<UIAchievementItem>().First(r => r.data.id == 2);
        Assert.Equal("20/20", row.lblProgress.text);
        Assert.Equal("x 3", row.lblReward.text);
        row.OnClaim();
        Frames(3);
        Assert.Equal("x3", Panel<UINewItem>().lblName.text);
        // Row 2 now has two tiers claimed, and its next target is 50.
        Assert.Equal(2, p.GetAchievementClaimed(2));
        Assert.False(QuestData.HasAchievementsClaimable());
        row = Panel<UIQuest>().GetComponentsInChildren<UIAchievementItem>().First(r => r.data.id == 2);
        Assert.Equal("20/50", row.lblProgress.text);
    }
}
