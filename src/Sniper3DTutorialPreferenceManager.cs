/*
 * Reads the gameplay-tutorial flag, which is true only when the stored value is 1.
 */
using UnityEngine;

public class Sniper3DTutorialPreferenceManager {
	public static bool GetHasBeenThroughGamePlayTutorial(){
		return PlayerPrefs.GetInt ("HasBeenThroughGamePlayTutorial", 0) == 1;
	}
}
