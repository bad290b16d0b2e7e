/*
 * The level's state that the scripts read and write; static, so it is kept across scene loads.
 */
public static class Globals
{
	public static int passCounter;
	public static bool LevelPassed;
	public static bool LevelFailed;
	public static int AdCounter;
}
