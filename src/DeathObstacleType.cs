/// <summary>
/// What a DeathObstacle trigger does to the hero: a wall stuns, a cliff or chasm door kills, an
/// enemy attacks.
/// </summary>
public enum DeathObstacleType {
	Wall,
	Cliff,
	ChasmDoor,
	Enemy
}
