/*
 * Fires a pooled projectile that homes straight at its target each frame, turning to face it and
 * stepping speed times deltaTime toward a point 50 units above the enemy's anchor until it comes
 * within 60 units.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class DirectBullet : Bullet {
	
	public static List<GameObject> _pool = new List<GameObject>();
	
	public static GameObject getOne() {
		GameObject ret;
		
		if (_pool.Count > 0) {
			ret = _pool[_pool.Count - 1];
			_pool.RemoveAt(_pool.Count - 1);
		} else {
			ret = GameObject.Instantiate(Game.inst.pbDirectBullet);
		}
		ret.GetComponent<DirectBullet>().reset ();
		
		return ret;
	}

	private void reset() {
		hit = false;
		gameObject.SetActive(true);
	}

	override public void setup() {
		
	}

	void recycle() {
		GetComponentInChildren<TrailRenderer>().Clear();
		gameObject.SetActive(false);
		_pool.Add(gameObject);
	}

	void Update () {
		// A missing or dead target ends the flight without damage.
		if (!target || target.dead) {
			recycle();
			return;
		}

		var pos0 = this.rTransform.anchoredPosition;
		var pos1 = target.GetRectTransform().anchoredPosition + new Vector2(0, 50); 

		var delta = pos1 - pos0;

		// Flips the sprite vertically when flying right, since the angle below is offset by 180
		// degrees, and back when flying left.
		if (delta.x > 0)
			this.rTransform.localScale = new Vector2(1, -1);
		else
			this.rTransform.localScale = new Vector2(1, 1);

		float angle = Mathf.Atan2(delta.y, delta.x) * Mathf.Rad2Deg - 180;

		this.rTransform.eulerAngles = new Vector3(0, 0, angle);


		//move towards target
		var sqrMag = delta.sqrMagnitude;
		// The squared distance above is taken before this frame's step, so the final test uses the
		// old gap: within 60 units (3600 squared) the bullet is pooled and damage applied.
		delta = delta.normalized * speed * Time.deltaTime;
		delta = delta + pos0;
		this.rTransform.anchoredPosition = delta;

		if (isRotating) {
			RectTransform rt = GetComponentInChildren<Image>().gameObject.GetRectTransform();
			rt.eulerAngles = rt.eulerAngles + new Vector3(0, 0, 20);
		}

		if (sqrMag < 60 * 60)
			{
				recycle();
				hitTarget();
			}
	
	}
}
