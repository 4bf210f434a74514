using UnityEngine;

public class ScopeZoomScript : MonoBehaviour {
	public float rotTol = 1f;
	public float lowZRot = 0f;
	public float topZRot = 90f;

	// The slider's z rotation between lowZRot and topZRot gives the zoom level from 0 to 1.
	public void UpdateZoomLevel(){
		float z = transform.localRotation.eulerAngles.z;
		FindObjectOfType<MouseLook>().zoomLevel = Mathf.Clamp ((z - lowZRot) / (topZRot - lowZRot), 0f, 1f);
	}
}
