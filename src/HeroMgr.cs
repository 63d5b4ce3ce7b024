/*
 * Keeps the board of hero slots: a static list of per-slot levels (-1 locked, 0 empty, above 0 a
 * hero's level) mirrored by a static list of slot views with the same indexes. Drags go through
 * moveHero, which picks insert, exchange or merge from the two slots' levels. Drops go through
 * dropPot, which places a pot that later becomes a hero. Every change writes the level list into
 * Context.persistent through syncHeroInfo. Scene nodes are moved between slot containers, which
 * relies on each container holding one armature node.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using DG.Tweening;

public class HeroMgr : MonoBehaviour
{
    /// <summary>
    /// Twelve slots: the first five start empty (0) and the other seven locked (-1); initHeroes
    /// replaces the list with the saved one.
    /// </summary>
    public static List<int> heroIDs = new List<int>() { 0, 0, 0, 0, 0, -1, -1, -1, -1, -1, -1, -1 };
    /// <summary>
    /// Must hold one entry per heroIDs slot in the same order, since every method indexes both
    /// lists with the same index.
    /// </summary>
    public static List<HeroBase> heroes = new List<HeroBase>();
    /// <summary>
    /// Records the level at once, but builds the view only after the prefab named by the level's
    /// DB_plant row has loaded.
    /// </summary>
    public static void addNewHero(int level, int index)
    {
        // A negative index is ignored, so callers may pass a failed slot lookup without checking.
        if (index < 0)
        {
            return;
        }

        heroIDs[index] = level;
        var data = DB_plant.getRow(level.ToString());
        UtilComponent.LoadResource<GameObject>("prefab/Heroes/" + data.prefab, (pb) =>
        {
            var heroPb = GameObject.Instantiate(pb);
            var container = heroes[index].container;
            container.transform.SetScale(Constant.heroScale);
            // Unparents whatever the container held before, so the new prefab becomes its only
            // child.
            container.transform.DetachChildren();
            heroPb.transform.SetParent(container.transform);
            heroPb.transform.SetScale(1f);
            heroPb.transform.ResetPosition();
            (heroPb.transform as RectTransform).anchoredPosition = Vector2.zero;
            heroes[index].gameObject.SetActive(true);
            heroes[index].updateStatus();

            // Runs again after loading so the saved state matches once the view exists.
            syncHeroInfo();
        });
    }
    public static void moveHero(int fromIndex, int toIndex)
    {
        HeroBase fromHero = heroes[fromIndex];
        HeroBase toHero = heroes[toIndex];
        // Dropping on the same slot or a locked one only snaps the dragged hero back, and nothing
        // is saved.
        if (fromIndex == toIndex)
        {
            print("fromIndex == toIndex");
            fromHero.resetPosition();
            return;
        }
        if (heroIDs[toIndex] == -1)
        {
            print("locked yet");
            fromHero.resetPosition();
            return;
        }
        // An empty target takes the hero, a different level swaps the two, and an equal level
        // merges them; for example levels 3 and 3 merge into 4.
        if (heroIDs[toIndex] == 0)
        {
            print(fromIndex + " insert to " + toIndex);
            insertHero(fromIndex, toIndex);
        }
        else if (heroIDs[toIndex] != heroIDs[fromIndex])
        {
            print(fromIndex + " exchange " + toIndex);
            exchangeHero(fromIndex, toIndex);
        }
        else
        {
            print(fromIndex + " merge " + toIndex);
            mergeHero(fromIndex, toIndex);
        }
        // The tutorial step is checked after any insert, exchange or merge call, even one that
        // snapped back because the target was busy.
        if (GuideMgr.isActivating)
        {
            if (GuideMgr.curStep == GuideMgr.GuideStep.Move || GuideMgr.curStep == GuideMgr.GuideStep.Merge)
            {
                GuideMgr.checkStep();
            }
        }
        syncHeroInfo();
    }
    /// <summary>
    /// Swaps the level values and moves the armature's parent node into the empty target container,
    /// then hides the source slot.
    /// </summary>
    public static void insertHero(int fromIndex, int toIndex)
    {
        HeroBase fromHero = heroes[fromIndex];
        HeroBase toHero = heroes[toIndex];
        heroIDs.swap(fromIndex, toIndex);

        // The node moved is the parent of the DragonBones armature, not the armature itself.
        GameObject fromHeroNode = fromHero.container.GetComponentInChildren<DragonBones.UnityArmatureComponent>().transform.parent.gameObject;
        // The frame listener is removed before the node changes slots; updateStatus is then called
        // on each slot.
        fromHero.armature.RemoveEventListener(DragonBones.EventObject.FRAME_EVENT, fromHero.onEnterFrame);
        fromHeroNode.transform.SetParent(toHero.container.transform);
        fromHeroNode.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        fromHero.gameObject.SetActive(false);
        toHero.gameObject.SetActive(true);
        fromHero.updateStatus();
        toHero.updateStatus();
    }
    public static void exchangeHero(int fromIndex, int toIndex)
    {
        HeroBase fromHero = heroes[fromIndex];
        HeroBase toHero = heroes[toIndex];

        // A slot that still holds a pot or is in a merge animation cannot be swapped or merged
        // into; the dragged hero snaps back.
        if (toHero.isPot || toHero.isPlayingAnimation)
        {
            print("target is busy");
            heroes[fromIndex].resetPosition();
            return;
        }

        // Levels are swapped before the nodes, and each node is then reset to the centre and unit
        // scale of its new container.
        heroIDs.swap(fromIndex, toIndex);

        GameObject fromHeroNode = fromHero.container.GetComponentInChildren<DragonBones.UnityArmatureComponent>().transform.parent.gameObject;
        GameObject toHeroNode = toHero.container.GetComponentInChildren<DragonBones.UnityArmatureComponent>().transform.parent.gameObject;
        fromHero.armature.RemoveEventListener(DragonBones.EventObject.FRAME_EVENT, fromHero.onEnterFrame);
        toHero.armature.RemoveEventListener(DragonBones.EventObject.FRAME_EVENT, toHero.onEnterFrame);
        fromHeroNode.transform.SetParent(toHero.container.transform);
        toHeroNode.transform.SetParent(fromHero.container.transform);
        fromHeroNode.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        toHeroNode.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        (fromHeroNode.GetComponent<RectTransform>()).SetScale(1f);
        (toHeroNode.GetComponent<RectTransform>()).SetScale(1f);
        fromHero.updateStatus();
        toHero.updateStatus();
    }
    /// <summary>
    /// Combines two equal-level heroes into one of the next level in the target slot, plays a short
    /// animation, and only then loads the new hero.
    /// </summary>
    public static void mergeHero(int fromIndex, int toIndex)
    {
        HeroBase fromHero = heroes[fromIndex];
        HeroBase toHero = heroes[toIndex];

        if (toHero.isPot || toHero.isPlayingAnimation)
        {
            print("target is busy");
            heroes[fromIndex].resetPosition();
            return;
        }
        // At Constant.maxPlantLevel or above there is nothing to merge into.
        if (heroIDs[toIndex] >= Constant.maxPlantLevel)
        {
            print("max level");
            heroes[fromIndex].resetPosition();
            return;
        }

        // The levels change before the animation, so moveHero saves the merged result right away
        // even though the new hero appears about 0.5 s later.
        heroIDs[fromIndex] = 0;
        heroIDs[toIndex] += 1;

        GameObject fromHeroNode = fromHero.container.GetComponentInChildren<DragonBones.UnityArmatureComponent>().transform.parent.gameObject;
        GameObject toHeroNode = toHero.container.GetComponentInChildren<DragonBones.UnityArmatureComponent>().transform.parent.gameObject;
        fromHero.armature.RemoveEventListener(DragonBones.EventObject.FRAME_EVENT, fromHero.onEnterFrame);
        toHero.armature.RemoveEventListener(DragonBones.EventObject.FRAME_EVENT, toHero.onEnterFrame);
        fromHero.gameObject.SetActive(false);
        // Keeps the target busy while the two old nodes animate, so exchangeHero and mergeHero
        // reject it until the animation ends.
        toHero.isPlayingAnimation = true;
        RectTransform fromTransform = fromHeroNode.transform as RectTransform;
        RectTransform toTransform = toHeroNode.transform as RectTransform;
        // Both old nodes now sit in the target container and nudge apart in opposite directions
        // before being removed.
        fromHeroNode.transform.parent = toHero.container.transform;
        fromTransform.ResetPosition();
        fromTransform.SetScale(1f);
        toTransform.SetScale(1f);

        // Moves the source node to x = -50 over 0.17 s, back to 0 over 0.33 s, then removes it.
        DOTween.Sequence().AppendCallback(() =>
        {
            DOTween.To(() => fromTransform.anchoredPosition.y, v =>
            {
                fromTransform.SetPositionX(v);
            }, -50f, 0.17f);
        })
                          .AppendInterval(0.17f)
        .AppendCallback(() =>
        {
            DOTween.To(() => -50f, v =>
            {
                fromTransform.SetPositionX(v);
            }, 0f, 0.33f);
        })
                          .AppendInterval(0.33f)
        .AppendCallback(() =>
        {
            fromHeroNode.RemoveFromParent(true);
        });

        // Mirrors the source node's motion on the target node with +50, and its last step builds
        // the merged hero.
        DOTween.Sequence().AppendCallback(() =>
        {
            DOTween.To(() => toTransform.anchoredPosition.y, v =>
            {
                toTransform.SetPositionX(v);
            }, 50f, 0.17f);
        })
                           .AppendInterval(0.17f)
        .AppendCallback(() =>
        {
            DOTween.To(() => 50f, v =>
            {
                toTransform.SetPositionX(v);
            }, 0f, 0.33f);
        })
                          .AppendInterval(0.33f)
        .AppendCallback(() =>
        {
            toHeroNode.RemoveFromParent(true);
            toHero.isPlayingAnimation = false;
            // Loads the hero for the level already stored in heroIDs, for example 4 after merging
            // two 3s.
            addNewHero(heroIDs[toIndex], toIndex);
            RectTransform containerTransform = toHero.container.transform as RectTransform;
            // Bounces the container scale 1 → 1.4 → 0.9 → 1.1 → 1 times Constant.heroScale over
            // 0.21, 0.25, 0.08 and 0.13 s, about 0.67 s in total.
            DOTween.Sequence().AppendCallback(() =>
            {
                DOTween.To(() => 1f, v =>
                {
                    containerTransform.SetScale(v * Constant.heroScale);
                }, 1.4f, 0.21f);
            })
                              .AppendInterval(0.21f)
            .AppendCallback(() =>
            {
                DOTween.To(() => 1.4f, v =>
                {
                    containerTransform.SetScale(v * Constant.heroScale);
                }, 0.9f, 0.25f);
            })
                              .AppendInterval(0.25f)
            .AppendCallback(() =>
            {
                DOTween.To(() => 0.9f, v =>
                {
                    containerTransform.SetScale(v * Constant.heroScale);
                }, 1.1f, 0.08f);
            })
                .AppendInterval(0.08f)
            .AppendCallback(() =>
            {
                DOTween.To(() => 1.1f, v =>
                {
                    containerTransform.SetScale(v * Constant.heroScale);
                }, 1f, 0.13f);
            })
            .AppendInterval(0.13f)
            .AppendCallback(() =>
            {
            });


            var node = GameObject.Instantiate(Game.inst.fxMerge);
            node.transform.SetParent(toHero.fxContainer.transform);
            node.transform.SetScale(1);
            (node.transform as RectTransform).ResetPosition();
            // The merge effect is destroyed after 3 seconds.
            GameObject.Destroy(node, 3);

            // The merge is reported to GameData and the Merge quest gains one point.
            GameData.OnGotHero(heroIDs[toIndex]);

            AudioPlayer.PlaySound("merge");

            Context.persistent.AddQuestProgress(QuestData.EQuest.Merge, 1);
        });
    }
    public static void syncHeroInfo()
    {
        // Saves a fresh array copy, so later edits to heroIDs are not persisted until this runs
        // again.
        Context.persistent.heroIDs = heroIDs.ToArray();
    }

    /// <summary>
    /// Gives a pot3 queue level first, then a pot2 queue level, and otherwise a random level from
    /// the DB_airdrop row for the highest hero level.
    /// </summary>
    public static void dropPot()
    {
        // With no vacant slot nothing is taken from either queue.
        if (GameData.findVacantPlace() < 0)
            return;
        var potPb = Game.inst.pbPot1;
        int level = 1;
        if (Context.persistent.pot3.Length != 0)
        {
            potPb = Game.inst.pbPot3;
            level = Context.persistent.pot3[0];
            // The front of the queue is removed by copying into a list and back into an array.
            var list = Context.persistent.pot3.ToList();
            list.RemoveAt(0);
            Context.persistent.pot3 = list.ToArray();
        }
        else if (Context.persistent.pot2.Length != 0)
        {
            potPb = Game.inst.pbPot2;
            level = Context.persistent.pot2[0];
            var list = Context.persistent.pot2.ToList();
            list.RemoveAt(0);
            Context.persistent.pot2 = list.ToArray();
        }
        else
        {
            int maxLv = Context.persistent.heroMaxLv;
            var tab = DB_airdrop.getRow(maxLv.ToString());
            List<int> levels = new List<int>();
            levels.Add(tab.Plant1);
            // Plant2 is a candidate only when positive, so otherwise Plant1 is always chosen.
            if (tab.Plant2 > 0)
                levels.Add(tab.Plant2);

            level = Utils.RandomInList(levels);
        }

        var index = GameData.findVacantPlace();
        // The slot gets its level while still showing a pot; because it is no longer 0, inserts
        // cannot target it, and isPot blocks exchange and merge.
        heroIDs[index] = level;

        syncHeroInfo();

        HeroBase place = HeroMgr.heroes[index];

        var node = GameObject.Instantiate(potPb);
        var pot = node.GetComponent<Pot>();
        // The pot keeps the slot and level so that Pot.OnAnimationOver can build the hero later.
        pot.index = index;
        pot.level = level;

        place.isPot = true;
        place.gameObject.SetActive(true);
        place.textLevel.gameObject.SetActive(false);
        node.transform.SetParent(place.container.transform);
        node.transform.SetScale(1.1111112f);
        place.fxAngry.SetActive(false);
        // The GraphicRaycaster added here is removed again by Pot.OnAnimationOver.
        place.gameObject.AddComponent<GraphicRaycaster>();

        AudioPlayer.PlaySound("flower-pot-land");
    }
    /// <summary>
    /// Clears the slot, destroys its armature node and plays the boom effect on the trash button.
    /// </summary>
    public static void removeHero(int index)
    {
        var hero = HeroMgr.heroes[index];

        heroIDs[index] = 0;

        GameObject heroNode = hero.container.GetComponentInChildren<DragonBones.UnityArmatureComponent>().transform.parent.gameObject;
        hero.armature.RemoveEventListener(DragonBones.EventObject.FRAME_EVENT, hero.onEnterFrame);
        heroNode.RemoveFromParent(true);
        hero.gameObject.SetActive(false);

        hero.updateStatus();

        Game.inst.loadAndShowFX(Game.inst.fxBoom, Game.inst.btnTrash);

        syncHeroInfo();
    }
    public static void initHeroes()
    {
        // The slot count now comes from the saved array, and heroes needs an entry for each of its
        // slots.
        heroIDs = Context.persistent.heroIDs.ToList();
        for (int i = 0; i < heroIDs.Count; i++)
        {
            var level = heroIDs[i];
            var node = heroes[i];
            // Locked and empty slots are both hidden; only slots with a level above 0 load a hero.
            if (level == -1)
            {
                node.gameObject.SetActive(false);
            }
            else if (level == 0)
            {
                node.gameObject.SetActive(false);
            }
            else
            {
                addNewHero(level, i);
            }
        }
    }
}
