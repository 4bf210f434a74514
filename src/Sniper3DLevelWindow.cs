/*
 * Holds only its LevelType enum; Constants.LevelType defaults to the name of Mission.
 */
using UnityEngine;

public class Sniper3DLevelWindow : MonoBehaviour {
	public enum LevelType
	{
		Mission,
		Survival
	}
}
