// Stand-in for the bought tween asset's TweenScale and TweenRotation: PlayForward and PlayReverse move
// the transform between `from` and `to` over `duration` seconds, frame by frame.
using UnityEngine;

public abstract class UITweener : MonoBehaviour {
	public float duration = 1f;
	float factor;
	float direction;

	public void PlayForward () {
		direction = 1;
	}

	public void PlayReverse () {
		direction = -1;
	}

	void Update () {
		if (direction != 0) {
			factor = Mathf.Clamp (factor + direction * Time.deltaTime / duration, 0, 1);
			OnUpdate (factor);
		}
	}

	protected abstract void OnUpdate (float factor);
}

public class TweenScale : UITweener {
	public Vector3 from, to;

	protected override void OnUpdate (float factor) {
		transform.localScale = Vector3.Lerp (from, to, factor);
	}
}

/// <summary>
/// from and to are Euler angles in degrees.
/// </summary>
public class TweenRotation : UITweener {
	public Vector3 from, to;

	protected override void OnUpdate (float factor) {
		Vector3 angles = Vector3.Lerp (from, to, factor);
		transform.rotation = Quaternion.Euler (angles.x, angles.y, angles.z);
	}
}
