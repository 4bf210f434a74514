/*
 * Counts hits: a part named DummyHead scores a head hit, and any other name scores a base hit.
 */
using UnityEngine;

public class FiringRangeDummy : MonoBehaviour {
	public int headHits;
	public int baseHits;

	public void OnHit(string part){
		if (part == "DummyHead")
			headHits++;
		else
			baseHits++;
	}
}
