/**
 * TORVOROGameSettings
 * 
 * Contains key for default settings maps
 */
public class DefaultValues : TORVOROGameSettings {
	public static bool weHaveAnAccessToStorage = true;
}
