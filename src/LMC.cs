using UnityEngine;

public class LMC : MonoBehaviour {
	public class LevelData
	{
		public int[] enemyCount;
	}

	public static LevelData currentLevelData;
	public static int g_enemyUnitsRemaining;

	// The kills a level asks for: all of its enemies.
	public static int calculateKp(LevelData level){
		return Methods.calculateSum(level.enemyCount);
	}
}
