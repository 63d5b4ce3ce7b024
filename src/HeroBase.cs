/*
 * Drives one plant hero on a board slot. Awake registers it in HeroMgr.heroes, and level is read
 * live from HeroMgr.heroIDs by index, so updateStatus must rerun after a slot's contents change to
 * reload config, armature and attack actions. Every frame, Update sets draw order and angry speed,
 * retargets every checkTargetInterval seconds and plays an attack animation each interval. The
 * animation's "A" frame event calls shootOnce, which takes a pooled bullet, configures it from the
 * plant's config row and places it at the current action's shoot offset. Pots skip targeting and
 * attacking.
 */
using System.Linq;
using BigInteger = System.Numerics.BigInteger;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DragonBones;

public class HeroBase : MonoBehaviour {
    public GameObject fxAngry;
    public GameObject breathingNode;
    public GameObject container;
    public GameObject fxContainer;
    public Text textLevel;
    public int index;
    /// <summary>
    /// A level of 0 means an empty slot; updateStatus then skips loading config.
    /// </summary>
    public int level { get { return HeroMgr.heroIDs[index]; } }
    [System.NonSerialized] public bool dragging = false;
    [System.NonSerialized] public Vector2 defaultPosition;
    [System.NonSerialized] public bool isPlayingAnimation;
    [System.NonSerialized] public bool isPot = false;
    private DB_plant.Item cfg;
    private BigInteger power = default(BigInteger);
    public Canvas canvas;
    [System.NonSerialized] public UnityArmatureComponent armature;
    public RectTransform rTransform;
    private heroState _state = heroState.Idle;
    private Enemy _attackTarget;
    private int skillID = 1;
    /// <summary>
    /// attackRange is measured in anchored-position units. angryTimeScale is 2 while angry time
    /// remains, otherwise 1.
    /// </summary>
    private float attackRange = 400, angryTimeScale = 1;
    /// <summary>
    /// _time counts toward checkTargetInterval and _attackTime counts toward the scaled
    /// attackInterval; both reset to 0 when they fire.
    /// </summary>
    private float attackInterval = 1, _time = 0,  _attackTime = 0,
        checkTargetInterval = 0.3f;
    private float skillProbability;
    /// <summary>
    /// Holds x,y offset pairs, one pair per attack action.
    /// </summary>
    private int[] shootPosArr;
    private ActionPool actionPool;
    private string actionName;


    void Awake() {
        HeroMgr.heroes.Add(this);
        rTransform = this.GetRectTransform();
    }
    void Start() {
        canvas = GetComponent<Canvas>();
        defaultPosition = rTransform.anchoredPosition;
        updateStatus();
    }
    
    public void onEnterFrame(string type, EventObject e) {
        // Shots fire at the animation's marked frame, not when the attack animation starts.
        if (e.name == "A") {
            shootOnce();
        }
    }

    public void updateStatus() {
        dragging = false;
        _state = heroState.Idle;
        _attackTarget = null;
        resetPosition();
        // Looked up again each time because the container's child armature may have been replaced.
        armature = container.GetComponentInChildren<UnityArmatureComponent>();
        if (armature) {
            // In DragonBones a play count of 0 loops forever, so idle repeats until an attack
            // replaces it.
            armature.animation.Play("DaiJi", 0);
            // Removing first keeps one listener however often this runs for the same armature.
            armature.RemoveEventListener("frameEvent", onEnterFrame);
            armature.AddEventListener("frameEvent", onEnterFrame);
        }

        if (level > 0) {
            cfg = DB_plant.getRow(level.ToString()); //加载对应等级的英雄配置
            power = BigInteger.Parse(cfg.power);
            attackInterval = cfg.cd; //攻击间隔
            // The skill field is "id|chance". For example, "3|25" gives skill 3 with a 25 in 100
            // chance per shot, as tested in hasSkill.
            skillID = int.Parse(cfg.skill.Split('|')[0]); //技能ID
            // The invariant culture keeps "0.5" parsing the same under any device locale.
            skillProbability = float.Parse(cfg.skill.Split('|')[1], System.Globalization.CultureInfo.InvariantCulture); //技能概率

            textLevel.text = "Lv." + level;
            var arr = cfg.shootPos.Split(',').ToList<string>();

            shootPosArr = arr.Select(v => {
                return System.Convert.ToInt32(v);
            }).ToArray();

            // Each pair of numbers is one action. For example, "10,20,30,40" gives n = 2 and
            // actions "GongJi_1" and "GongJi_2"; a single pair uses plain "GongJi".
            var n = shootPosArr.Length / 2;
            actionPool = new ActionPool();
            if (n == 1) {
                actionPool.list.Add("GongJi"); 
            } else {
                for (int i = 1; i <= n; i++) actionPool.list.Add("GongJi_" + i);
            }
            actionName = actionPool.getCurAction();
        }
    }
    public void resetPosition() {
        rTransform.anchoredPosition = defaultPosition;
    }
    void shootOnce() {
        if (!_attackTarget || _attackTarget.dead) return;
        DB_plant.Item plantCfg = DB_plant.getRow(level.ToString());
        // The current action's index picks its offset pair, then the pool advances so the next
        // shot uses the next action.
        var index = actionPool.getCurIndex();
        var shootPos = new Vector2(shootPosArr[2 * index], shootPosArr[2 * index + 1]);
        actionPool.moveNext();

        GameObject bulletNode;
        Bullet com;
        outBulletType(out bulletNode, out com);

        setTexture(bulletNode);
        com = setTrailColor(com);
        com.setTarget(_attackTarget);
        com.power = BigInteger.Parse(plantCfg.power);
        com.skillID = skillID; 
        com.transform.SetAsLastSibling();
        com.hasSkill = hasSkill();
        var layer = Game.inst.bulletLayer;
        bulletNode.transform.SetParent(layer.transform);
        bulletNode.transform.SetScale(1);

        // Update gives the armature a negative x scale to face right, and the x offset is mirrored
        // to match.
        var dir = armature.transform.localScale.x > 0 ? 1 : -1;
        var pos = this.GetRectTransform().anchoredPosition +
            new Vector2(shootPos.x * dir, shootPos.y);
        bulletNode.GetRectTransform().anchoredPosition = pos;
        com.setup();
    }

    void setTexture(GameObject node) {
        Image texture = node.GetComponentInChildren<Image>();
        UtilComponent.LoadResource<Sprite>(
            "bullets/" + cfg.prefab + "_ZiDan",
            (Sprite tex) => {
                texture.sprite = tex;
                texture.SetNativeSize();
            }
        );
    }

    Bullet setTrailColor(Bullet component) {
        TrailRenderer trail = component.GetComponentInChildren<TrailRenderer>();
        Color tempColor = new Color();
        // The config stores the hex color without '#'. The end color is the same color with zero
        // alpha, so the trail fades out along its length.
        ColorUtility.TryParseHtmlString("#" + cfg.steakColor, out tempColor);
        trail.startColor = tempColor;
        tempColor.a = 0f;
        trail.endColor = tempColor;
        return component;
    }

    bool hasSkill() {
        // Random.Range over ints excludes 100, so it yields 0..99; a chance of 25 passes for 25 of
        // the 100 values.
        return Random.Range(0, 100) < skillProbability;
    }

    void outBulletType(out GameObject bullet, out Bullet bulletCom) {
        DB_plant.Item plantCfg = DB_plant.getRow(level.ToString());
        // The prefab name picks the bullet kind; only the two named kinds rotate in flight.
        switch (plantCfg.prefab) {
            case "HuangGua":
                bullet = DirectBullet.getOne();
                bulletCom = bullet.GetComponent<DirectBullet>();
                bulletCom.isRotating = true;
                break;
            case "XiangJiao":
                bullet = ArrowBullet.getOne();
                bulletCom = bullet.GetComponent<ArrowBullet>();
                bulletCom.isRotating = true;
                break;
            default:
                bullet = DirectBullet.getOne();
                bulletCom = bullet.GetComponent<DirectBullet>();
                break;
        }
    }

    void Update() {
        if (!armature) return;
        angryTimeScale = GameData.getAngryTime() > 0 ? 2 : 1;
        armature.animation.timeScale = angryTimeScale;

        var show = !isPot && GameData.getAngryTime() > 0;
        fxAngry.SetActive(show);

        // Lower heroes draw on top: y = -300 gives -1700, while y = 100 gives -2100. The order is
        // left alone while dragging.
        if (!dragging) canvas.sortingOrder = -(int)rTransform.anchoredPosition.y - 2000;
        if (isPot) return;

        float dt = Time.deltaTime;
        if ((_time += dt) > checkTargetInterval) {
            _time = 0;
            updateTarget();
        }
        // _attackTime grows even while idle, so the first attack after a target is found can play
        // at once. While angry, the interval is halved.
        if ((_attackTime += dt) > attackInterval / angryTimeScale &&
            _state == heroState.Attack && !dragging) {
            _attackTime = 0;
            actionName = actionPool.getCurAction();
            armature.animation.Play(actionName, 1);
        }
        if (_attackTarget) {
            // A target to the left gives x scale 100, otherwise -100; shootOnce uses this sign to
            // mirror offsets.
            if ((_attackTarget.transform.position - transform.position).x < 0) {
                armature.transform.localScale = new Vector3(100, 100, 1);
            } else {
                armature.transform.localScale = new Vector3(-100, 100, 1);
            }
        }
    }
    /// <summary>
    /// Keeps the current target while it is alive and in range; otherwise takes the first enemy in
    /// list order within range, not the nearest.
    /// </summary>
    void updateTarget() {
        var target = _attackTarget;
        var v1 = rTransform.anchoredPosition;
        if (target) {
            var v2 = target.GetRectTransform().anchoredPosition;
            if (target.dead || (v2 - v1).magnitude > attackRange) {
                target = null;
            }
        }
        if (!target) {
            var list = EnemyMgr.enemies;
            for (int i = 0; i < list.Count; i++) {
                var enemy = list[i];
                var v2 = enemy.GetRectTransform().anchoredPosition;
                if ((v2 - v1).magnitude < attackRange) {
                    target = enemy;
                    break;
                }
            }
        }
        _attackTarget = target;

        // Attack starts only from Idle and not while dragging. Losing the target returns to Idle
        // and restores the looping idle animation.
        if (target && _state == heroState.Idle && !dragging) {
            _state = heroState.Attack;
        } else if (!target && _state == heroState.Attack) {
            _state = heroState.Idle;
            if (armature) {
                armature.animation.Play("DaiJi", 0);
            }
        }
    }
}
