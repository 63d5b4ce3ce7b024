/*
 * Runs wave spawning and wave and level progression, all through static state shared with Game,
 * UIHome and the saved Context.persistent data. Game.Update calls update every frame; it reads the
 * DB_level row for the current level and wave and spawns that wave's animals one at a time,
 * spacing them by spawnInterval, until every one has been spawned and isWaveOver is set.
 * destroyZombie removes each finished enemy, and once the wave is over and the list is empty it
 * raises or resets `wave` according to Game.defendSuccess and shows the result UI. That UI or a
 * timeout then calls goToNextWave, which turns wave overflow into a level-up, sets the next spawn
 * interval, logs analytics and clears isWaveOver so spawning resumes. Init must run first so the
 * first wave's duration has a start time.
 */
using DG.Tweening;
using DragonBones;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EnemyMgr : MonoBehaviour
{
    public static List<Enemy> enemies = new List<Enemy>();
    public static bool running = true;
    /// <summary>
    /// Starts equal to the default interval, so the first frame's delta pushes it past 2 and the
    /// first animal appears at once.
    /// </summary>
    private static float _time = 2;
    public static int wave = 1;
    private static int spawnIndex;
    private static bool isWaveOver;
    /// <summary>
    /// Seconds between spawns; goToNextWave recomputes it from the wave's first animal speed.
    /// </summary>
    private static float spawnInterval = 2;
    private static DateTime waveStartTime;
    private static float noiseElapsedTime = 0;
    
    private static float randomNoiseInterval = 1;
    public static int killed = 0;

    /// <summary>
    /// Spawn order for a row with zombieCount1 = 3 and zombieCount2 = 1: indices 0 to 2 spawn
    /// zombieID1, index 3 spawns zombieID2 as a small boss, and the increment to 4 sets isWaveOver.
    /// Sounds play at index 0 and index 3.
    /// </summary>
    public static void update(float dt)
    {
        if (!running) return;

        if (isWaveOver) return;
        //spawn
        if((_time += dt) > spawnInterval)
        {
            _time = 0;
            DB_level.Item role = DB_level.getRow($"{Context.persistent.level}_{wave}"); //当前波数的角色配置
            // Once the row's total has been spawned, the wave's spawning is over.
            if(spawnIndex >= role.zombieCount1+role.zombieCount2)
            {
                isWaveOver = true;
                return;
            }
            if (spawnIndex < role.zombieCount1) 
            {
                spawnZombie(role.zombieID1);
            }
            else
            {
                spawnZombie(role.zombieID2, true);
            }

            if (spawnIndex == 0)
            {
                playAnimalSound(role.zombieID1);
            }
            //最后一个怪物
            if (role.zombieCount2 > 0 && spawnIndex == role.zombieCount1+role.zombieCount2-1)
            {
                playAnimalSound(role.zombieID2);
            }
            
            if (++spawnIndex == role.zombieCount1+role.zombieCount2)
            {
                isWaveOver = true;
            }
        }
    }

    /// <summary>
    /// The animal's audio field is a comma-separated list of sound names, and one is picked at
    /// random. An empty field plays nothing.
    /// </summary>
    private static void playAnimalSound(float id)
    {
        var animalCfg = DB_animal.getRow(id.ToString());
        if (animalCfg.audio != "")
            AudioPlayer.PlaySound(Utils.RandomInList(animalCfg.audio.Split(',')));
    }
    
    public static void Init()
    {
        Context.LogEvent("gt_start_play");
        waveStartTime = DateTime.Now;
    }

    
    public static void goToNextWave()
    {
        // Reads the result of the wave that just ended, then resets the flag so the next wave
        // starts as a success until something marks a failure.
        bool isWin = Game.defendSuccess;
        Game.defendSuccess = true;
        spawnIndex = 0;
        int level = Context.persistent.level;
        // The wave count comes from the level's first wave row, so every wave of the level shares
        // it.
        int waveCount = DB_level.getRow($"{level}_1").waveCount;
        bool isLevelUp = false;
        // By now `wave` has already been raised on a win or reset to 1 on a loss by destroyZombie.
        // The saved wave records the furthest wave reached.
        var isReplay = wave <= Context.persistent.wave;
        // With waveCount = 5: reaching wave 4 saves progress, reaching wave 5 starts the boss
        // wave, and a win on wave 5 gives wave 6, which resets to wave 1 of the next level unless
        // the level cap is reached.
        if (wave < waveCount) {
            Context.persistent.wave = Math.Max(wave, Context.persistent.wave);
        } else if (wave == waveCount) {
            UIHome.inst.onBossLevelStart();
            UtilComponent.SetTimeout(2, () => UIHome.inst.PlayBossComing());            
        } else if (wave > waveCount) {
            Context.persistent.wave =  wave = 1;
            if (Context.persistent.level < Constant.maxLevel)
            {
                level = ++Context.persistent.level;
                isLevelUp = true;
            }
        }

        {
            var role = DB_level.getRow($"{level}_{wave}");
            // The interval is inversely proportional to the speed of the first animal type. A
            // speed of 2 gives one spawn per second, and a speed of 1 gives one every 2 seconds.
            spawnInterval = 2f / DB_animal.getRow(role.zombieID1.ToString()).spd;
        }
        print("level:" + Context.persistent.level + "wave:" + wave);
        _time = 0;
        UIHome.inst.UpdateLevel(wave);
        var duration = (int)(DateTime.Now - waveStartTime).TotalSeconds;
        // The analytics parameters alternate between keys and values. The rank is 0 when the
        // player has no rank.
        var param = new object[]{"gt_end_play", "result", isWin?"success":"fail", "duration", duration, "kill_num", killed, "passed", isReplay?"yes": "no"
            , "rank", RankData.myRank != null ? RankData.myRank.rank : 0};
        Context.LogEvent(param);
        Context.LogEvent("gt_scene_levup", "scene_aflev", wave);
        if (isLevelUp)
        {
            Context.LogEvent("gt_levelup", "aflev", Context.persistent.level);
            if (UIRatings.ShouldPrompt()) UIHome.inst.LoadAndShowUI("UIRatings");
            isWaveOver = false;
        }
        else isWaveOver = false;

        RankData.TryUpdate();
        
        // Restarts the timer and kill count for the wave that is beginning, since the end event
        // above has already used them.
        Context.LogEvent("gt_start_play");
        waveStartTime = DateTime.Now;
        killed = 0;

    }
    
    /// <summary>
    /// The `level` argument is used as the DB_animal row key and is stored on the enemy. The enemy
    /// base is added to `enemies` at once, so the end-of-wave check counts it before its art loads.
    /// </summary>
    private static void spawnZombie(int level, bool isSmallBoss = false)
    {
        var animalCfg = DB_animal.getRow(level.ToString());
        //怪物实例
        var zombie = UnityEngine.Object.Instantiate(Game.inst.pbEnemyBase);
        //实例添加到enemy层
        var battleLayer = Game.inst.battleLayer;
        var enemyCom = zombie.GetComponent<Enemy>();
        zombie.transform.SetParent(battleLayer.transform);
        zombie.transform.SetScale(1);
        enemyCom.isSmallBoss = isSmallBoss;
        enemyCom.level = level;
        enemies.Add(enemyCom);
 
        // The art prefab loads asynchronously and is parented under the enemy's container.
        // updateStatus runs only after it exists, and then the "YiDong" animation starts with play
        // count 0, which DragonBones loops.
        UtilComponent.LoadResource<GameObject>("prefab/Enemies/" + animalCfg.prefab, pb => {
            var ani = UnityEngine.Object.Instantiate(pb);
            ani.transform.SetParent(enemyCom.container.transform);
            ani.GetRectTransform().ResetPosition();
            ani.transform.SetScale(1);
            enemyCom.updateStatus();
            ani.GetComponentInChildren<UnityArmatureComponent>().animation.Play("YiDong", 0);
        });
    }
    
    public static void destroyZombie(Enemy enemy)
    {
      
        enemies.Remove(enemy);
        UnityEngine.Object.Destroy(enemy.gameObject);

        var level = Context.persistent.level;
        // The wave ends only when every animal has spawned and the last one has been removed,
        // whether it was killed or escaped.
        if (isWaveOver && enemies.Count < 1)
        {
            
            var levelInfo = DB_level.getRow(level+"_"+EnemyMgr.wave);
            print("defend: "+(Game.defendSuccess?"success":"failed"));
            if (Game.defendSuccess)
            {
                // finishedWave keeps the wave that just finished, so the boss check still works
                // after the increment.
                int finishedWave = wave;
                ++wave;

                AudioPlayer.PlaySound(Utils.RandomInList("success2"));
                Context.persistent.AddQuestProgress(QuestData.EQuest.Win);
                // Clearing the boss wave opens the boss-win panel with the last enemy's reward,
                // and that panel calls goToNextWave. Normal waves advance after one second.
                if (finishedWave == levelInfo.waveCount)
                {
                    UIHome.inst.ShowUIBossWin(enemy.killedMoney, goToNextWave);
                    UIHome.inst.onBossLevelEnd();
                }
                else
                {
                    UIHome.inst.PlayLevelSuccess();
                    UtilComponent.SetTimeout(1, goToNextWave);
                }
                
                
            }
            else
            {
                // A loss always sends the player back to wave 1 of the same level.
                int finishedWave = wave;
                wave = 1;
                AudioPlayer.PlaySound("fail");
                if (finishedWave == levelInfo.waveCount)
                {
                    // A lost boss wave pays in proportion to the damage dealt. For example, a
                    // reward of 100 with 150 of 200 HP removed gives 75.
                    UIHome.inst.ShowUIBossLose(enemy.killedMoney * (enemy.maxHP - enemy.HP) / enemy.maxHP, goToNextWave);
                    UIHome.inst.onBossLevelEnd();
                }
                else
                {
                    UIHome.inst.PlayLevelDefeated();
                    UtilComponent.SetTimeout(1, goToNextWave);
                }
            }
        }
    }
}
