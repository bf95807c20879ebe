// The track: seven short levels of straight, left, right and fork pieces (floor, nodes, path points) with the triggers src reacts to.
using System;
using System.Linq;
using UnityEngine;
using static Filler;

static class Track
{
	// One string a level: its flags (defined, tutorial, lastlevel, TimeLength), then its pieces, "|" between: "[kind] item:z item:z",
	// kind straight (40 long, the default), straightN (N long), turnLeft, turnRight or turnLeftOrRight (a fork); "6*" is six plain straights.
	// Level 0 is the tutorial: Part05 holds its enemy, and its prompts are spaced so that one has faded out before the next.
	// 2's enemy (level 2) parries the first weapon, and 2 turns nightmare on when it follows 3, which has the water; 4's cave
	// holds a hub, from its first state changer to its second; 5 is handed out in order; 6 loops back to 2. Random levels
	// need enough pieces for those in use ahead of the hero and a fork's right branch.
	static readonly string[] Levels = {
		"defined tutorial|straight80 DeathObstacle_Intro:40 DeathIntro:75|straight120 Gem:60|straight80 Tutorial:25|turnLeft Tutorial:8" +
			"|straight240 Tutorial:5 Tutorial:150 EnemyTutorial:155 Enemy:230|straight80 Tutorial:10 Wall:50|straight120 Tutorial:10 Tutorial:100|straight80 Tutorial:60",
		"12|LevelSwitch_Tutorial:5|Gem:20|Wall:25|Enemy:25|Golem:25|TreeTrigger:20|AnimatedBox:20|NimusBox:20 Gem:30|JumpTrigger:20|6*" +
			"|turnLeft|turnRight|turnLeftOrRight|",
		"12|LevelSwitch:5|Gem:20|Wall:25|Enemy:25:2|6*|turnLeft|turnRight|",
		"12|LevelSwitch:5|Gem:20|Wall:25|Enemy:25|6*|turnLeft|turnRight|",
		"12|LevelSwitch:5|straight80 JumpTrigger:40:80 Hub:50 StateChanger:70|Rope:13|DeathWall:25|6*|turnLeft|turnRight|",
		"defined|LevelSwitch:5|LevelSwitch:5 Gem:20|7*",
		"12 lastlevel|LevelSwitch:5|Gem:20|Enemy:25|6*|turnLeft|turnRight|" };

	public static void Build(TrackPool pool, GameManager game)
	{
		pool.Levels.Clear();
		for (int i = 0; i < Levels.Length; i++)
		{
			string[] parts = Levels[i].Split('|');
			var level = new LevelPool {
				Defined = parts[0].Contains("defined"), Tutorial = parts[0].Contains("tutorial"), lastlevel = parts[0].Contains("lastlevel"), jumpbacklevel = 2,
				TimeLength = parts[0].Split(' ').Select(w => float.TryParse(w, out float t) ? t : 0f).Max(),
				skyBox = new Material { name = "Sky" + i }, background = new Material { name = "Background" + i },
				FogColor = Color.Lerp(Color.white, Color.gray, i / 6f), SunColor = Color.white, AmbienceColor = Color.gray };
			foreach (string piece in parts.Skip(1).SelectMany(p => p.EndsWith("*") ? Enumerable.Repeat("", int.Parse(p.TrimEnd('*'))) : new[] { p }))
				level.Sections.Add(Piece((i == 0 ? "Part0" : "L" + i + "_") + (level.Sections.Count + 1), piece));
			pool.Levels.Add(level);
		}
		pool.Levels[3].water = new GameObject("Water");
		pool.Levels[3].water.SetActive(false);
		game.tutorialEnemies = new[] { GameScene.Named("Part05").transform.GetChild(GameScene.Named("Part05").transform.childCount - 1) };
	}

	// A piece: floor, StartNode at its pivot, EndNode (and EndRightNode on a fork) where the next one joins, path points, items.
	static PiecePrefab Piece(string name, string spec)
	{
		string[] w = spec.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string kind = w.Length > 0 && !w[0].Contains(':') ? w[0] : "straight";
		var type = (TriggerState)Enum.Parse(typeof(TriggerState), kind.TrimEnd("0123456789".ToCharArray()));
		float length = kind.StartsWith("straight") && kind.Length > 8 ? float.Parse(kind.Substring(8)) : 40f;
		GameObject go = Go(name, null, "PiecePrefab SpawnAssets");
		var piece = go.GetComponent<PiecePrefab>();
		piece.type = type;
		piece.StartNode = Go("StartNode", go.transform).transform;
		piece.reviveLookAt = Node(go, "ReviveLookAt", 0f, 10f, 0f);
		bool turn = type != TriggerState.straight;
		float side = type == TriggerState.turnRight ? 1f : -1f;
		if (!turn)
		{
			piece.EndNode = Node(go, "EndNode", 0f, length, 0f);
			// A rope piece has path points only past the rope's end (z 32): the hero faces the next one while it swings.
			piece.Path.AddRange(Enumerable.Range(1, (int)length / 10).Where(i => i * 10 > 32 || !spec.Contains("Rope:")).Select(i => new Vector3(0f, 0f, i * 10f)));
			if (!spec.Contains("Rope:")) Box(go, "Floor", new Vector3(0f, -0.5f, length / 2f), new Vector3(10f, 1f, length), false);
		}
		else
		{
			piece.EndNode = Node(go, "EndNode", side * 20f, 30f, side * 90f);
			if (type == TriggerState.turnLeftOrRight) piece.EndRightNode = Node(go, "EndRightNode", 20f, 30f, 90f);
			piece.Path.AddRange(new[] { new Vector3(0f, 0f, 15f), new Vector3(0f, 0f, 30f), new Vector3(side * 10f, 0f, 30f), new Vector3(side * 20f, 0f, 30f) });
			Box(go, "Floor", new Vector3(type == TriggerState.turnLeftOrRight ? 0f : side * 7.5f, -0.5f, 17.5f), new Vector3(type == TriggerState.turnLeftOrRight ? 40f : 25f, 1f, 35f), false);
			Item(piece, "90DegreeTurn:20");
			// Its end stands taller than a jump (Item), so a hero who jumps instead of turning falls there too.
			Item(piece, (type == TriggerState.turnLeftOrRight ? "ChasmDoor" : "Cliff") + ":38");
		}
		GameObject barrier = Box(go, "InvincibleCollider", new Vector3(-6f, 1f, length / 2f), new Vector3(1f, 2f, length), true, "MeshRenderer");
		barrier.layer = 14;
		go.GetComponent<SpawnAssets>().invincibleCollider = barrier;
		foreach (string item in w.Where(x => x.Contains(':'))) Item(piece, item);
		go.SetActive(false);
		return piece;
	}

	static Transform Node(GameObject piece, string name, float x, float z, float yaw)
	{
		Transform t = Go(name, piece.transform).transform;
		t.localPosition = new Vector3(x, 0f, z);
		t.localRotation = Quaternion.Euler(0f, yaw, 0f);
		return t;
	}

	static GameObject Box(GameObject parent, string name, Vector3 center, Vector3 size, bool trigger, string types = "")
	{
		GameObject go = Go(name, parent.transform, types);
		go.transform.localPosition = center;
		var box = (BoxCollider)Add(go, typeof(BoxCollider));
		box.size = size;
		box.isTrigger = trigger;
		return go;
	}

	// One trigger (or enemy, rope, box...) the code reacts to, "Kind:z" along the piece ("JumpTrigger:z:length" for a longer cave,
	// "Enemy:z:level" for a stronger enemy).
	static void Item(PiecePrefab piece, string item)
	{
		string[] fields = item.Split(':');
		string kind = fields[0];
		float z = float.Parse(fields[1]), extra = fields.Length > 2 ? float.Parse(fields[2]) : 0f;
		GameObject p = piece.gameObject;
		switch (kind)
		{
			case "Wall":
			case "Cliff":
			case "ChasmDoor":
			case "DeathObstacle_Intro":
				GameObject obstacle = Box(p, kind, new Vector3(kind == "DeathObstacle_Intro" ? -8f : 0f, kind == "Wall" ? 0.75f : 2f, z),
					new Vector3(10f, kind == "Wall" ? 1.5f : kind == "DeathObstacle_Intro" ? 4f : 20f, kind == "Wall" ? 1f : 4f), true, "DeathObstacle");
				obstacle.tag = "DeathObstacle";
				obstacle.layer = 10;
				obstacle.GetComponent<DeathObstacle>().dot = kind == "Wall" ? DeathObstacleType.Wall : kind == "ChasmDoor" ? DeathObstacleType.ChasmDoor : DeathObstacleType.Cliff;
				if (kind == "Wall") piece.Obstacles.Add(obstacle);
				break;
			case "Enemy":
			case "Golem":
				// Its own trigger is the body collider ReviveTutorial switches back on.
				GameObject enemy = Go(kind, p.transform, "Animation Enemy BoxCollider");
				enemy.GetComponent<BoxCollider>().isTrigger = true;
				enemy.transform.localPosition = new Vector3(0f, 0f, z);
				GameObject death = Box(enemy, "DeathObstacle", new Vector3(0f, 1f, 0f), new Vector3(4f, 2f, 1f), true, "DeathObstacle");
				death.tag = "DeathObstacle";
				death.layer = 10;
				death.GetComponent<DeathObstacle>().dot = DeathObstacleType.Enemy;
				GameObject kill = Box(enemy, "KillTrigger", new Vector3(0f, 1f, -4.5f), new Vector3(10f, 2f, 7f), true, "KillTrigger");
				kill.tag = "KillTrigger";
				kill.GetComponent<KillTrigger>().deathTrigger = death.GetComponent<Collider>();
				enemy.GetComponent<Enemy>().level = kind == "Golem" ? 5 : extra > 0f ? (int)extra : 1;
				piece.Enemies.Add(enemy);
				break;
			case "DeathWall":
				Box(p, kind, new Vector3(0f, 2.7f, z), new Vector3(10f, 3f, 1f), false).tag = "DeathWall";
				break;
			case "Rope":
				Box(p, "Floor", new Vector3(0f, -0.5f, 7.5f), new Vector3(10f, 1f, 15f), false);
				Box(p, "FloorFar", new Vector3(0f, -0.5f, 35f), new Vector3(10f, 1f, 10f), false);
				Box(p, "SafetyNet", new Vector3(0f, -10f, 22.5f), new Vector3(10f, 1f, 15f), true, "DeathSafetyNet");
				GameObject rope = Box(p, "Rope", new Vector3(0f, 4.5f, z), new Vector3(10f, 4f, 6f), true, "RopeSwing");
				rope.tag = "RopeTrigger";
				rope.GetComponent<RopeSwing>().ropeEnd = Node(p, "RopeEnd", 0f, 32f, 0f);
				rope.GetComponent<RopeSwing>().ropeEnd.localPosition += Vector3.up * 3f;
				break;
			case "Hub":
			case "StateChanger":
				// Hub walks the hero at 30 (his running_speed untouched); the StateChanger after it sets him running again at that speed.
				var changer = Box(p, kind, new Vector3(0f, 2f, z), new Vector3(10f, 4f, 2f), true, "StateChanger").GetComponent<StateChanger>();
				changer.tag = "StateChanger";
				changer.state = kind == "Hub" ? "Hub" : "Running";
				changer.sub_state = "Grounded";
				break;
			case "AnimatedBox":
			case "NimusBox":
				Box(p, kind, new Vector3(0f, 1f, z), new Vector3(6f, 2f, 4f), true, "Animation TreasureBox");
				break;
			default:
				// Tagged triggers, and those whose script reacts by itself.
				string script = kind == "Tutorial" ? "Trigger_Tutorial" : kind == "EnemyTutorial" ? "EnemyLevelTriggerTutorial" : kind == "DeathIntro" ? "DeathIntro" : kind == "90DegreeTurn" ? "Turn90Degrees" : "";
				GameObject trigger = Box(p, kind, new Vector3(0f, 2f, z), new Vector3(10f, 4f, kind == "90DegreeTurn" ? 30f : kind == "JumpTrigger" ? (extra > 0f ? extra : 20f) : 2f), true, script);
				if (script == "" || kind == "90DegreeTurn") trigger.tag = kind.StartsWith("LevelSwitch") ? "LevelSwitch" : kind;
				if (kind == "90DegreeTurn") trigger.GetComponent<Turn90Degrees>().tState = piece.type;
				break;
		}
	}
}
