/// <summary>
/// Animation state names; EnemyScript plays DEATH through ModelAnimatorScript when an enemy dies.
/// </summary>
public class ANIMSTATES {
	public class Infantry {
		public const string IDLE = "Idle";
		public const string DEATH = "Death";
	}
}
