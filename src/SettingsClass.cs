/// <summary>
/// The game's settings, read by FireShtorm and every attack.
/// </summary>
public class SettingsClass {
	public static AttackType AttackType=AttackType.FireBall;
	// How many attacks may be live at once.
	public static int ExplosionMaxCount=3;
	// Scale of the explosion effects; 1 is as designed.
	public static float ExplosionSize=1;
	public static bool SoundOn=true;
	public static bool SmokeOn=true;
	// Shows the touch hint until the first attack.
	public static bool IsTouch=true;
}
