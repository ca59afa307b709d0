/// <summary>
/// The attacks that FireShtorm can launch.
/// </summary>
public enum AttackType {
	FireBall,
	Laser,
	SnowBall,
	Airplane,
	FireGround,
	LastAttack
}
