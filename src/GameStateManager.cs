/// <summary>
/// Game phase kept in one static field, read and set by managers.
/// </summary>
public enum GameState {

	Run,
	Set,
	GameOver,
	Pause,
	Tutorial,
	Idle,
    Finish
}

public static class GameStateManager {

	public static GameState gameState;

	public static void Init() {
		gameState = GameState.Set;
	}
}
