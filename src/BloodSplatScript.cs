using UnityEngine;

public class BloodSplatScript : MonoBehaviour {
	// Hidden again after a short while, so its pool can hand it out again.
	public void playSplat(){
		gameObject.SetActive (true);
		Invoke ("Hide", 0.5f);
	}

	void Hide(){
		gameObject.SetActive (false);
	}
}
