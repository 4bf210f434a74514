using UnityEngine;

public class Constants {
	public class WeaponInfo
	{
		public long id;
	}

	public static bool SNIPER_3D_GAMEPLAY_TUTORIAL;
	public static bool shouldShowPromoWeapon, hasPlayedWithPromo, DoubleFoldBegin;
	public static bool ZoomPressed, IsKilledByPlayer, DontPause, BeginPressed;
	public static WeaponInfo discountedWeaponInfo;
	public static int Bullet_Fired, HeadShots;
	public static int Selected_Level = 1;
	public static string Level_Message = "", EventTutorialString = "", EventFlowString2 = "";
	public static string LevelType = Sniper3DLevelWindow.LevelType.Mission.ToString();

	// Wraps at spaces into lines of at most size characters; a longer word keeps a line of its own.
	public static string ResolveTextSize(string text, int size){
		string result = "", line = "";
		foreach (string word in text.Split (' ')) {
			if (line.Length > 0 && line.Length + 1 + word.Length > size) {
				result += line + "\n";
				line = "";
			}
			line += (line.Length > 0 ? " " : "") + word;
		}
		return result + line;
	}

	public static bool getIsGunUnLocked(int id){
		return PlayerPrefs.GetInt ("GunUnlocked" + id, 0) == 1;
	}

	public static AudioSource getAudioFromContainer(string name){
		return GameObject.Find ("AudioContainer").transform.FindChild (name).GetComponent<AudioSource>();
	}

	// The analytics service is not part of this project; events go to the log.
	public static void LogGAEvent(string name){
		Debug.Log ("GA " + name);
	}

	public static void AppendIfContainsAndLog(ref string s, string append, string ifContains){
		if (s.Contains (ifContains)) {
			s += append;
			LogGAEvent (s);
		}
	}
}
