using UnityEngine;

public class EnemyScript : MonoBehaviour {
	public bool isCivilian;
	public bool isSoldier;
	public float health = 100f;

	void Start () {
		if (isSoldier && !isCivilian)
			LMC.g_enemyUnitsRemaining++;
	}

	// True on the hit that kills; a dead enemy takes no more damage.
	public bool setDamage(float damage, Vector3 from){
		if (health <= 0)
			return false;
		health -= damage;
		if (health > 0)
			return false;
		if (isSoldier && !isCivilian)
			LMC.g_enemyUnitsRemaining--;
		playDeathAnimation ();
		return true;
	}

	public void playDeathAnimation(){
		GetComponent<ModelAnimatorScript>().playAnim (ANIMSTATES.Infantry.DEATH);
	}
}
