/// <summary>
/// Saved counts shared between scenes.
/// </summary>
public static class SaveManager {
	public static int revive;
}
