/*
 * Calls ChangeState directly on a fresh game scene: "Pause" must give the Pause state and time
 * scale 0, an unknown name must leave Pause unchanged, and "Play" must restore Play at time scale
 * 1.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game's state as the pause and resume buttons change it.
/// </summary>
public class GameStateTests
{
    [Fact]
    public void PauseStopsTimePlayResumesItAndAnUnknownNameChangesNothing()
    {
        // PlayerPrefs and Engine's scene are static and shared, so each run starts from empty
        // prefs.
        PlayerPrefs.DeleteAll();
        Engine.Load("game");
        GameManager game = Engine.Game;

        game.ChangeState("Pause");
        Assert.Equal(GameManager.GameState.Pause, game.gameState);
        Assert.Equal(0, Time.timeScale);

        game.ChangeState("Jump");
        Assert.Equal(GameManager.GameState.Pause, game.gameState);

        game.ChangeState("Play");
        Assert.Equal(GameManager.GameState.Play, game.gameState);
        Assert.Equal(1, Time.timeScale);
    }
}
