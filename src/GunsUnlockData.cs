using UnityEngine;
using System.Collections.Generic;

public class GunsUnlockData : MonoBehaviour {
	public static int maxKeys = 8;
	/// <summary>
	/// Keys skip 5 to 12; the eight entries match maxKeys.
	/// </summary>
	public static Dictionary<int,int> _GunsUnlockData = new Dictionary<int, int>() {{1,1}, {2,3}, {3,6}, {4, 9}, {13,12}, {14,15}, {15,18}, {16,18}};
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
