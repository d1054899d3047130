/// <summary>
/// String names used for animator triggers and death types. Death, DeathFallHit, DeathExplosion and
/// DeathGas share "death", Hit and HitShield share "hit", and None is null.
/// </summary>
public struct PlayerTriggerTypes
{
	public static string None;

	public static string DeathFallHit = "death";

	public static string DeathExplosion = "death";

	public static string Death = "death";

	public static string DeathGas = "death";

	public static string DeathWater = "iceDeath";

	public static string DeathLawa = "lawaDeath";

	public static string DeathStone = "stoneDeath";

	public static string Teleport = "teleport";

	public static string Reset = "reset";

	public static string Hit = "hit";

	public static string HitShield = "hit";
}
