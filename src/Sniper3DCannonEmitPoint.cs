using UnityEngine;

public class Sniper3DCannonEmitPoint : MonoBehaviour {
	// Moves the emit point, and the kill-shot bullet under it, to the aiming camera's cast point, facing its way.
	public void SetCannonEmitPoint(){
		Transform castPoint = FindObjectOfType<MouseLook>().bulletCastPoint;
		transform.position = castPoint.position;
		transform.rotation = castPoint.rotation;
	}
}
