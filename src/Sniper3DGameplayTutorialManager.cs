using UnityEngine;

public class Sniper3DGameplayTutorialManager : MonoBehaviour {
	// The hints in order: drag, zoom button, zoom scope, elimination.
	public GameObject[] hints;

	void Show(int hint){
		DisableAll ();
		hints[hint].SetActive (true);
	}

	public void ForceDrag(){ Show (0); }
	public void ForceZoomButton(){ Show (1); }
	public void ForceZoomScope(){ Show (2); }
	public void ForceElimination(){ Show (3); }

	public void DisableAll(){
		foreach (GameObject hint in hints)
			hint.SetActive (false);
	}
}
