/*
 * On click, starts the run, but only from the Set state.
 */
using UnityEngine;

public class PlayButton : Button {

	public override void OnClick() {
		if (GameStateManager.gameState == GameState.Set) {
			GameStateManager.gameState = GameState.Run;
		}
	}
}
