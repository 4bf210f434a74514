using UnityEngine;

public class Methods {
	public static int calculateSum(int[] values){
		int sum = 0;
		foreach (int value in values)
			sum += value;
		return sum;
	}

	public static bool isPaused(){
		return Time.timeScale == 0;
	}

	public static void playSound(AudioSource sound){
		sound.Play ();
	}

	// Nothing plays before the pooled sound has been handed out.
	public static void playPoolSound(GameObject sound){
		if (sound)
			sound.GetComponent<AudioSource>().Play ();
	}
}
