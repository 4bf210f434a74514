/*
 * Plays a named clip on the first Animation found on this object or its children.
 */
using UnityEngine;

public class ModelAnimatorScript : MonoBehaviour {
	public void playAnim(string state){
		GetComponentInChildren<Animation>().Play (state);
	}
}
