/*
 * Holds only the player's blood-splat object and has no behaviour.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour {
	public GameObject BloodSplat;
}
