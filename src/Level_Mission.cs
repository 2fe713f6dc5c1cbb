/// <summary>
/// Base of the campaign missions: a tutorial-style level, so winning stores the best time under
/// "time_" + level name and counts it towards the achievements, and the flight can be replayed.
/// </summary>
public class Level_Mission : Level_Tutorial
{
}
