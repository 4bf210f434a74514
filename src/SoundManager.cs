/*
 * Plays rain and thunder through AudioSources assigned in the Inspector, and GetInstance finds and
 * caches the scene's instance on its first call. The object is kept across scene loads, and
 * thunder plays one of three clips at random.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	public static SoundManager INSTANCE = null;

	[HideInInspector]
	public enum Sound
	{
		RAIN,
		THUNDER
	}

	public AudioSource Rain;
	public AudioSource Thunder1;
	public AudioSource Thunder2;
	public AudioSource Thunder3;

	public static SoundManager GetInstance(){
		if (SoundManager.INSTANCE == null)
			SoundManager.INSTANCE = (SoundManager)GameObject.FindObjectOfType (typeof(SoundManager));
		return SoundManager.INSTANCE;
	}

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (gameObject);
	}


	// Update is called once per frame
	void Update () {
	
	}

	public void Play (SoundManager.Sound sound){
		switch (sound) {
		case SoundManager.Sound.RAIN:
			this.Rain.Play ();
			break;
		case SoundManager.Sound.THUNDER: {
				// The integer overload returns 1 to 9, so each remainder comes from three values
				// (3, 6 and 9 give 0), and each of the three clips is equally likely.
				int rnd = UnityEngine.Random.Range(1, 10);
				if (rnd %3 == 0)
					this.Thunder1.Play ();
				else if (rnd %3 == 1)
					this.Thunder2.Play ();
				else if (rnd %3 == 2)
					this.Thunder3.Play ();
				break;
			}
		}
	}

	public void StopAllSounds(){
		this.Rain.Stop ();
	}

}
