/*
 * Drives one enemy along the shared path from Game.enemyPathList. Start places it on the first
 * point and loads HP, speed, height and reward from its level's config row. Update moves it
 * segment by segment, scaled by a factor that slowDown and stunned change for one second. reduceHP
 * shrinks the HP bar and calls die at zero; die also runs past the last point, marking the defence
 * as failed.
 */
using UnityEngine;
using UnityEngine.UI;
using DragonBones;
using System;
using BigInteger = System.Numerics.BigInteger;
using System.Collections.Generic;

public class Enemy : MonoBehaviour {
    public GameObject container;
    public GameObject maskNode;

    public Material[] effectMaterials;

    public static List<GameObject> _pool = new List<GameObject>();

    public static int HPBarWidth = 72;

    private enum DeathCause {
        Overline,
        Bullet,
    }

    public BigInteger HP = 100;
    public BigInteger maxHP = 100;

    public int level = 1;

    public bool isSmallBoss;

    public bool isBigBoss {
        get {
            return level >= 100;
        }
    }

    public DB_animal.Item cfg;

    public BigInteger killedMoney;
		
    UnityArmatureComponent armature;

    private List<Vector2> _path;

    private int height = 100;

    public Vector2 deltaPos = Vector2.zero;

    [NonSerialized]
    public RectTransform rTransform;
    private Canvas canvas;
    private Material _defaultMtl;

    int _pathIndex = 0;
    Vector2 _moveTarget;
    Vector2 _startTarget;
    Vector2 _moveDir;
    float _dist2TargetSqr;
    float speed = 80f;

    /// <summary>
    /// Multiplier on movement and animation speed: 1 normally, 0.5 when slowed, 0 when stunned; any
    /// value other than 1 blocks new effects.
    /// </summary>
    float _slowDownScale = 1f;

    [NonSerialized]
    public bool dead = false;

    public static GameObject getOneShouJi() {
        GameObject ret;

        if (_pool.Count > 0) {
            ret = _pool[_pool.Count - 1];
            _pool.RemoveAt(_pool.Count - 1);
        } else {
            ret = GameObject.Instantiate(Game.inst.fxShouJi);
        }
        return ret;
    }

    void Start() {
        canvas = GetComponent<Canvas>();
        rTransform = this.GetRectTransform();

        _path = Game.enemyPathList;

        rTransform.anchoredPosition = this._path[0];

        updateMovingDir();

        cfg = DB_animal.getRow(level.ToString());

        // Only the integer part of the config's hp text is parsed, since BigInteger.Parse rejects
        // a decimal point; "1500.5" gives 1500.
        this.HP = this.maxHP = BigInteger.Parse(cfg.hp.Split('.')[0]);
        speed = cfg.spd * Constant.speedScale;
        height = cfg.height;

        // Reward is money times a random percent from 80 to 119, since Next excludes its upper
        // bound; money 200 with a roll of 95 gives 190.
        this.killedMoney = (BigInteger.Parse(cfg.money) * new System.Random().Next(80, 120)) / 100;
    }
		
    /// <summary>
    /// Caches the armature child; slowDown, stunned, movement and the time scale all do nothing
    /// until it is set.
    /// </summary>
    public void updateStatus() {
        armature = GetComponentInChildren<UnityArmatureComponent>();

        updateTimescale();

        var scale = 1f;
        //update height
        if (isBigBoss) {
            scale = 1.5f;
            (this.transform.Find("HPBar") as RectTransform).SetPositionY(height + 15);
        } else if (isSmallBoss) {
            scale = 1.3f;
            (this.transform.Find("HPBar") as RectTransform).SetPositionY(height + 15);
        } else {
            scale = 1f;
            (this.transform.Find("HPBar") as RectTransform).SetPositionY(height + 20);
        }

        this.gameObject.transform.MultScale(scale);

    }

    public void slowDown() {
        if (!armature)
            return;

        // Ignored while either effect is active, so effects never stack or extend.
        if (_slowDownScale != 1) {
            return;
        }

        AudioPlayer.PlaySound("skill-slow");

        _slowDownScale = 0.5f;
        updateTimescale();

        var matComs = this.armature.GetComponentsInChildren<UnityUGUIDisplay>();
        changeMaterials(matComs, 1);

        // After one second the default material and normal speed return, unless the enemy or its
        // armature was destroyed meanwhile.
        UtilComponent.SetTimeout(1, () => {

                if (!this || !armature)
                    return;
                
                changeMaterials(matComs, -1);

                _slowDownScale = 1f;
                updateTimescale();

            });
    }

    public void crit() { AudioPlayer.PlaySound("skill-crit");

        var fx = GameObject.Instantiate(Game.inst.fxCrit);
        fx.transform.SetParent(this.transform);
        fx.transform.SetScale(1f);
        (fx.transform as RectTransform).anchoredPosition = new Vector2(0, 50);

        Destroy(fx, 3);
    }

    public void stunned() {
        if (!armature)
            return;

        if (_slowDownScale != 1) {
            return;
        }

        AudioPlayer.PlaySound("skill-freeze");

        _slowDownScale = 0f;
        updateTimescale();

        var matComs = this.armature.GetComponentsInChildren<UnityUGUIDisplay>();
        changeMaterials(matComs, 0);

        var fx = GameObject.Instantiate(Game.inst.fxStunned);
        fx.transform.SetParent(this.transform);
        fx.transform.SetScale(1f);
        (fx.transform as RectTransform).anchoredPosition = new Vector2(0, 150);

        Destroy(fx, 1);

        UtilComponent.SetTimeout(1, () => {

                if (!this || !armature)
                    return;
                
                changeMaterials(matComs, -1);

                _slowDownScale = 1f;
                updateTimescale();

            });
    }

    private void changeMaterials(UnityUGUIDisplay[] matComs, int effect) {
        // stunned passes index 0 and slowDown index 1; -1 restores the material cached from the
        // first display.
        var m = effect < 0 ? _defaultMtl : effectMaterials[effect];
        if (_defaultMtl == null) {
            _defaultMtl = matComs[0].material;
        }

        foreach (var matCom in matComs) {
            matCom.material = m;
        }
    }

    void updateMovingDir() {
        _startTarget = _path[_pathIndex];
        _moveTarget = _path[_pathIndex + 1];

        var delta = _moveTarget - _startTarget;

        _dist2TargetSqr = delta.sqrMagnitude;
        _moveDir = delta.normalized;


    }

    void updateMoving(float dt) {
        if (!armature) {
            return;
        }

        // Step length is speed * 60 * dt * _slowDownScale; at speed 1.5 and dt 1/60 that is 1.5
        // units, and 0 when stunned.
        deltaPos = _moveDir * (speed * 60 * dt * _slowDownScale);

        var posH = this.rTransform.anchoredPosition += deltaPos;

        canvas.sortingOrder = -(int)rTransform.anchoredPosition.y - 2000;

        //travel through path
        if ((posH - _startTarget).sqrMagnitude > _dist2TargetSqr) {
            // Reached once the enemy is farther from the segment start than the segment is long,
            // so overshoot carries into the next segment; leaving the segment that starts at point
            // 2 also sets the armature's forward to -z.
            if (_pathIndex == 2) {
                this.armature.transform.forward = new Vector3(0, 0, -1);
            }


            // The last segment runs from Count-2 to Count-1; passing its end fails the defence and
            // removes the enemy without reward.
            if (_pathIndex < _path.Count - 2) {
                _pathIndex++;

                updateMovingDir();
            } else {
				Game.defendSuccess = false;
                die(DeathCause.Overline);
            }
        }
    }

    void updateTimescale() {
        if (!armature)
            return;
		
        // Rate grows with speed and slow factor and falls with the armature's x scale; speed 1,
        // factor 1 and scale 1 give 0.8 * 150 / 51 ≈ 2.35 before the global multiplier.
        armature.animation.timeScale = 0.8f*speed * _slowDownScale * 150 / (50 + this.armature.transform.localScale.x);
        armature.animation.timeScale *= Constant.globalTimeScale;
    }

    public void reduceHP(BigInteger damage) {
        HP -= damage;

        // HP becomes a ratio in ten-thousandths by integer division before turning into a float;
        // HP 50 of 200 gives 5000, so the bar is 0.5 * 72 = 36 wide.
        var newWidth = float.Parse((HP * 10000 / maxHP).ToString()) / 10000 * HPBarWidth;

        var sz = (this.maskNode.transform as RectTransform).sizeDelta;
        (this.maskNode.transform as RectTransform).sizeDelta = new Vector2(newWidth, sz.y);

        if (HP <= 0) {
            die(DeathCause.Bullet);
        }
    }

    public void playHittedAni() {
        var node = getOneShouJi();
        node.GetComponentInChildren<UnityArmatureComponent>().animation.Play("newAnimation", 1);
        node.transform.SetParent(Game.inst.fxLayer.transform);
        node.transform.SetScale(1f);
        node.transform.eulerAngles = new Vector3(0, 0, new System.Random().Next(0, 360));
        node.GetRectTransform().anchoredPosition = this.rTransform.anchoredPosition + new Vector2(0, 50);

        node.GetComponent<Canvas>().sortingOrder = this.canvas.sortingOrder + 100;

        UtilComponent.SetTimeout(0.5f, () => {
                recycleHittedNode(node);
            });
    }

    void recycleHittedNode(GameObject node) {

        _pool.Add(node);
    }


    private void die(DeathCause cause) {
        // Stops a second call, such as the crit's extra damage landing after the first hit already
        // killed the enemy.
        if (dead)
            return;

        dead = true;

        EnemyMgr.destroyZombie(this);

        EnemyMgr.enemies.Remove(this);

        // Only a bullet kill pays the reward, shows the explosion and coin text (destroyed after 2
        // s) and counts toward EnemyMgr.killed.
        if (cause == DeathCause.Bullet) {
            GameData.AddCoins(this.killedMoney);

            var fx = Game.inst.loadAndShowFX(Game.inst.fxBoom, Game.inst.battleLayer);
            fx.GetRectTransform().anchoredPosition = this.rTransform.anchoredPosition + new Vector2(0, 50);

            var dc = Game.inst.loadAndShowFX(Game.inst.fxDeadCoin, UIHome.inst.battleLayer.gameObject);
            dc.GetComponentInChildren<Text>().text = "+" + GameData.Format(this.killedMoney);
            dc.GetRectTransform().anchoredPosition = this.rTransform.anchoredPosition + new Vector2(0, 100);

            GameObject.Destroy(dc, 2);

            EnemyMgr.killed++;
        }
    }

    void Update() {
        float dt = Time.deltaTime;

        updateMoving(dt);
    }
}
