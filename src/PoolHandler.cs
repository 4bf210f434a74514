/*
 * Takes objects from PoolingSystem by name and places them. Shells are hidden again after one
 * second and fire effects after half a second, through a coroutine on this handler. WaitForSeconds
 * counts scaled time, so in slow motion they stay longer. Instance is set in Awake, and Spawn also
 * needs PoolingSystem.Instance to be set. Fire effects are named by type, such as FireEffect2.
 */
using UnityEngine;
using System.Collections;

public class PoolHandler : MonoBehaviour {
	public static PoolHandler Instance;

	void Awake () {
		Instance = this;
	}

	GameObject Spawn(string item, Vector3 pos){
		GameObject spawned = PoolingSystem.Instance.InstantiateAPS (item);
		spawned.transform.position = pos;
		return spawned;
	}

	IEnumerator Release(GameObject spawned, float time){
		yield return new WaitForSeconds (time);
		spawned.SetActive (false);
	}

	// The splat comes inactive; the caller parents, shows and plays it.
	public BloodSplatScript CreateSplat(Vector3 pos){
		GameObject splat = Spawn ("BloodSplat", pos);
		splat.SetActive (false);
		return splat.GetComponent<BloodSplatScript>();
	}

	public void showSplat(Vector3 pos){
		Spawn ("BloodSplat", pos).GetComponent<BloodSplatScript>().playSplat ();
	}

	public void spawnShell(Vector3 pos){
		StartCoroutine (Release (Spawn ("Shell", pos), 1f));
	}

	public void spawnFireEffect(Vector3 pos, Vector3 eulerAngles, int type){
		GameObject effect = Spawn ("FireEffect" + type, pos);
		effect.transform.eulerAngles = eulerAngles;
		StartCoroutine (Release (effect, 0.5f));
	}
}
