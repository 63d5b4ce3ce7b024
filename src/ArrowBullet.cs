/*
 * Fires a pooled projectile along a ballistic arc at an enemy. getOne reuses or creates an
 * instance. The caller then sets a target and runs setup, which derives the launch vertical speed.
 * Update applies gravity each frame until the height drops below hitY, then pools the object and
 * applies the hit.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ArrowBullet : Bullet {
	/// <summary>
	/// Deactivated arrows kept for reuse; getOne takes from the end and recycle appends.
	/// </summary>
	public static List<GameObject> _pool = new List<GameObject>();

	private float hitY = 50f;
	private float gravity = -4000f;
	public float startHeight = 60f;

	private Vector2 _posH;
	private float _height;
	private float _speedV;
	private Vector2 _dir;

	public static GameObject getOne() {
		GameObject ret;

		if (_pool.Count > 0) {
			ret = _pool[_pool.Count - 1];
			_pool.RemoveAt(_pool.Count - 1);
		} else {
			ret = GameObject.Instantiate(Game.inst.pbArrowBullet);
		}
		ret.GetComponent<ArrowBullet>().reset();

		return ret;
	}

	private void reset() {
		hit = false;
		gameObject.SetActive(true);
	}

	override public void setup() {
		_posH = rTransform.anchoredPosition;
		_height = startHeight;

		Vector2 delta = target.rTransform.anchoredPosition - _posH;
		float t = delta.magnitude / speed;

		if (startHeight > hitY) {
			// vertical
			float dy = startHeight - hitY;
			// Time to fall dy from rest under this gravity; with dy = 60 - 50 = 10 that is
			// sqrt(80000) / 4000 ≈ 0.071 s, taken off the flight time.
			float tUp = (float)System.Math.Sqrt(2 * -gravity * dy) / -gravity;

			t -= tUp;
		}

		_speedV = -gravity * t * 0.5f;

		_dir = delta.normalized;

		rTransform.anchoredPosition = _posH + new Vector2(0, _height);
	}

	void recycle() {
		GetComponentInChildren<TrailRenderer>().Clear();
		gameObject.SetActive(false);
		_pool.Add(gameObject);
	}

	void Update () {
		if (!target || target.dead) {
			recycle();
			return;
		}

		float dt = Time.deltaTime;

		_speedV += gravity * dt;

		float dy = _speedV * dt;

		Vector2 deltaPos = _dir * (dt * speed);

		_height += dy;
		_posH += deltaPos;
		_posH += target.dead ? Vector2.zero : target.deltaPos; 
		rTransform.anchoredPosition = _posH + new Vector2(0, _height);

		double angle = Mathf.Atan2(dy + deltaPos.y, deltaPos.x) * Constant.ToAngle;

				
		if (isRotating) {
			RectTransform rt = GetComponentInChildren<Image>().gameObject.GetRectTransform();
			rt.eulerAngles = rt.eulerAngles + new Vector3(0, 0, 10);
		} else {
			rTransform.eulerAngles = new Vector3(0, 0, (float)angle);
		}

		// recycle runs first but leaves target set, so hitTarget can still use it.
		if (_height < hitY) {
			recycle();
			hitTarget();
		}
	}
}
