using UnityEngine;

/// <summary>
/// The phase a level is in (Master.GameState): INTRO before the mission starts, PLAYING while
/// flying, WIN once it is won, GAMEOVER once it is lost.
/// </summary>
public enum eGameState
{
    INTRO,
    PLAYING,
    WIN,
    GAMEOVER
}
