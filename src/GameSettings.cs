/// <summary>
/// Compile-time constants: an app identifier, a store link built from it, and a numeric version.
/// </summary>
public class GameSettings {

	public const string identifier = "com.ixmelix.drivingschool3d";

	public const string storeUrl = "https://play.google.com/store/apps/details?id=" + identifier;

	public const int version = 32;
}
