// Stand-in for the FingerGestures plug-in: a drag recognizer fed by the engine stand-in's mouse input.
using System;
using UnityEngine;

public class FingerGestures
{
	public enum SwipeDirection { Right, Left, Up, Down }
}

public class DragGesture
{
	public Vector2 DeltaMove;
}

/// <summary>Raises OnGesture in its Update while the mouse button is held and the pointer has moved.</summary>
public class DragRecognizer : MonoBehaviour
{
	public event Action<DragGesture> OnGesture;
	bool held;
	Vector3 last;

	void Update()
	{
		Vector3 now = Input.mousePosition;
		if (held && Input.GetMouseButton(0) && (now.x != last.x || now.y != last.y) && OnGesture != null)
			OnGesture(new DragGesture { DeltaMove = new Vector2(now.x - last.x, now.y - last.y) });
		held = Input.GetMouseButton(0);
		last = now;
	}
}
