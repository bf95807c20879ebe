/// <summary>
/// The kind of a track piece (straight, a turn, or a fork) and the turn state a Turn90Degrees
/// trigger hands to Player_Controller.
/// </summary>
public enum TriggerState {
	none,
	straight,
	turnLeft,
	turnRight,
	turnLeftOrRight,
	postTurn
}
