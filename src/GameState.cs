/// <summary>
/// Static game flags shared by scripts; the tests reset gameState and checkpoint_active.
/// </summary>
public class GameState {

	public static string gameState = "game";
	public static bool checkpoint_active;
	public static int maxColors = 3;
}
