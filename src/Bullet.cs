/*
 * Base for projectiles: holds the target, damage and skill flags, caches the RectTransform and
 * widens any trail in Awake, and hitTarget applies damage, hit effects and the optional skill.
 */
using UnityEngine;
using BigInteger = System.Numerics.BigInteger;

public abstract class Bullet : MonoBehaviour {
	protected float speed = Constant.bulletSpeed;

	public BigInteger power = 10;

	[System.NonSerialized]	
	public int skillID = 1;
	
	[System.NonSerialized]
	public Enemy target;

	[System.NonSerialized]
	public bool hasSkill;

	[System.NonSerialized]
	public bool hit;

	[System.NonSerialized]
	public bool isRotating;

	[System.NonSerialized] 
	public RectTransform rTransform;

	public void setTarget(Enemy target) {
		this.target = target;
	}

	virtual public void setup() {

	}

	virtual protected void Awake() {
		rTransform = this.GetRectTransform();

		var tr = GetComponentInChildren<TrailRenderer>();

		if (tr != null)
			tr.widthMultiplier *= Constant.trailRenderScale;
	}

	public void hitTarget() {
		target.reduceHP(power);
		target.playHittedAni();
		AudioPlayer.PlaySound("hit");

		if (!hasSkill) {
			return;
		}

		// Only ids 1 to 3 do anything; skill 2 deals power a second time, so that hit totals
		// double damage.
		switch (skillID) {

		case 1:
			//cut speed
			target.slowDown();
			break;

		case 2:
			//crit damage x2
			target.crit();
			target.reduceHP(power);
			break;

		case 3:
			//freeze
			target.stunned();
			break;

		}
	}
}
