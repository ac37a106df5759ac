/// <summary>
/// The three phases an enemy moves through: appearing, chasing or feared.
/// </summary>
public enum EnemyState
{
	Appearing,
	Chasing,
	Feared
}
