/*
 * Tracks the current game state in a static field that IsState reads, and switches the UI on each
 * state change. The victory, defeat, pause and countdown handlers set the state, enable the canvas
 * events and then call the matching screen handler. Defeat, pause and countdown also enable the
 * pause script, and victory and defeat collect every remaining coin.
 */
using UnityEngine;

public class GameStateHandler : MonoBehaviour
{
	public enum State : int {Null, Game, Victory, Defeat, Paused, Countdown}

	[SerializeField] private CanvasEvents canvasEvent;

	/// <summary>
	/// The field is static so IsState and GlobalOnState work without a reference. Awake puts it
	/// back to Null each time this component wakes.
	/// </summary>
	private static State state;
	[SerializeField] private VictoryScreenHandler victory;
	[SerializeField] private DefeatScreenHandler defeat;
	[SerializeField] private PauseScreenHandler pause;
	[SerializeField] private CountdownScreenHandler countdown;

	[SerializeField] private PauseScript pauseScript;

	private void Awake()
	{
		state = State.Null;
	}

	public static bool IsState(State state)
	{
		return GameStateHandler.state == state;
	}

	private void PickupAllCoins()
	{
		// Coin.Pickup credits and removes each coin, so no coin is left on the field when a result
		// screen opens.
		GameObject[] coins = GameObject.FindGameObjectsWithTag("Coin");

		foreach (GameObject coin in coins)
		{
			coin.GetComponent<Coin>().Pickup();
		}
	}

	public void OnVictory()
	{
		state = State.Victory;
		PickupAllCoins();
		canvasEvent.Enable();
		victory.OnVictory();
	}

	public void OnDefeat()
	{
		state = State.Defeat;
		pauseScript.enabled = true;
		PickupAllCoins();
		canvasEvent.Enable();
		defeat.OnDefeat();
	}

	public void OnPause()
	{
		state = State.Paused;
		pauseScript.enabled = true;
		canvasEvent.Enable();
		pause.OnPause();
	}

	public void OnCountdownUnpause()
	{
		state = State.Countdown;
		pauseScript.enabled = true;
		canvasEvent.Enable();
		countdown.OnCountdown();
	}

	public void OnGame()
	{
		state = State.Game;
	}

	public static void GlobalOnState(State state)
	{
		GameStateHandler.state = state;
	}

	public bool CanContinue()
	{
		return victory.CanContinue();
	}

	public void OnVictoryAutoContinue()
	{
		PickupAllCoins();
		victory.OnVictoryAutoContinue();
	}
}
