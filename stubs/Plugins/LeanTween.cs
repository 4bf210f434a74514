// Stand-in for the LeanTween plug-in: local rotation and position tweens played frame by frame by a runner object.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This stub knows only linear and easeInOutCubic easing, whereas LeanTween itself offers many more
/// ease types.
/// </summary>
public enum LeanTweenType { linear, easeInOutCubic }

public class LTDescr
{
	internal GameObject target;
	internal bool rotate;
	internal Vector3 from, to;
	internal float time, passed;
	internal bool started;
	internal Action onComplete;
	internal LeanTweenType ease;
	public bool useEstimatedTime;

	public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
	public LTDescr setEase(LeanTweenType ease) { this.ease = ease; return this; }
	public LTDescr setUseEstimatedTime(bool useEstimatedTime) { this.useEstimatedTime = useEstimatedTime; return this; }
}

public class LeanTween : MonoBehaviour
{
	List<LTDescr> tweens = new List<LTDescr>();

	static LTDescr Add(GameObject target, bool rotate, Vector3 to, float time)
	{
		LeanTween runner = FindObjectOfType<LeanTween>() ?? new GameObject("LeanTween").AddComponent<LeanTween>();
		LTDescr tween = new LTDescr { target = target, rotate = rotate, to = to, time = time };
		runner.tweens.Add(tween);
		return tween;
	}

	public static LTDescr rotateLocal(GameObject target, Vector3 to, float time) { return Add(target, true, to, time); }
	public static LTDescr move(GameObject target, Vector3 to, float time) { return Add(target, false, to, time); }
	public static void cancel(GameObject target) { FindObjectOfType<LeanTween>()?.tweens.RemoveAll(t => t.target == target); }

	static float Signed(float degrees) { return degrees > 180 ? degrees - 360 : degrees; }

	void Update()
	{
		foreach (LTDescr t in tweens.ToArray()) {
			Transform tr = t.target.transform;
			if (!t.started) {
				t.started = true;
				Vector3 e = tr.localEulerAngles;
				t.from = t.rotate ? new Vector3(Signed(e.x), Signed(e.y), Signed(e.z)) : tr.position;
			}
			t.passed += t.useEstimatedTime ? Time.unscaledDeltaTime : Time.deltaTime;
			float r = Mathf.Clamp(t.passed / t.time, 0, 1);
			if (t.ease == LeanTweenType.easeInOutCubic)
				r = r < 0.5f ? 4 * r * r * r : 1 - (float)Math.Pow(2 - 2 * r, 3) / 2;
			if (t.rotate)
				tr.localEulerAngles = Vector3.Lerp(t.from, t.to, r);
			else
				tr.position = Vector3.Lerp(t.from, t.to, r);
			if (t.passed >= t.time) {
				tweens.Remove(t);
				if (t.onComplete != null)
					t.onComplete();
			}
		}
	}
}
