public static class GameStateManager {
	/// <summary>
	/// True while a game is on.
	/// </summary>
	public static bool IsPlaying = true;
	public static bool IsPause = false;
}
