// The track: seven short levels of straight, left, right and fork pieces (floor, nodes, path points) with the triggers src reacts to.
using System;
using System.Linq;
using UnityEngine;
using static Filler;

static class Track
{
	// One string a level: "Defined Tutorial TimeLength lastlevel" flags first, then one piece a "|": "name kind item:z item:z".
	// Level 0 is the tutorial (Part05 holds its enemy), 2 turns nightmare on after 3, 3 has water, 5 is handed out in order, 6 loops back to 2.
	static readonly string[] Levels = {
		"defined tutorial|Part01 straight DeathIntro:35 DeathObstacle_Intro:20|Part02 straight Tutorial:20|Part03 turnLeft Tutorial:8|Part04 straight Gem:15 Tutorial:25" +
			"|Part05 straight Tutorial:5 EnemyTutorial:10 Enemy:30|Part06 straight Tutorial:10 Wall:30|Part07 straight Tutorial:10 Tutorial:30|Part08 straight Tutorial:20",
		"12|L1_Start straight LevelSwitch_Tutorial:5|L1_Gem straight Gem:20|L1_Wall straight Wall:25|L1_Enemy straight Enemy:25|L1_Golem straight Golem:25" +
			"|L1_Tree straight TreeTrigger:20|L1_Box straight AnimatedBox:20|L1_NimusBox straight NimusBox:20 Gem:30|L1_Cave straight JumpTrigger:20|L1_Plain straight" +
			"|L1_Left turnLeft|L1_Right turnRight|L1_Fork turnLeftOrRight|L1_End straight",
		"12|L2_Start straight LevelSwitch:5|L2_Gem straight Gem:20|L2_Wall straight Wall:25|L2_Enemy straight Enemy:25|L2_Plain straight|L2_Plain2 straight" +
			"|L2_Left turnLeft|L2_Right turnRight|L2_End straight",
		"12|L3_Start straight LevelSwitch:5|L3_Gem straight Gem:20|L3_Wall straight Wall:25|L3_Enemy straight Enemy:25|L3_Plain straight|L3_Plain2 straight" +
			"|L3_Left turnLeft|L3_Right turnRight|L3_End straight",
		"12|L4_Start straight LevelSwitch:5|L4_Speed straight StateChanger:20|L4_Rope straight Rope:13|L4_Beam straight DeathWall:25|L4_Plain straight" +
			"|L4_Plain2 straight|L4_Left turnLeft|L4_Right turnRight|L4_End straight",
		"defined|L5_1 straight LevelSwitch:5|L5_2 straight LevelSwitch:5 Gem:20|L5_3 straight|L5_4 straight Gem:20|L5_5 straight|L5_6 straight|L5_7 straight",
		"12 lastlevel|L6_Start straight LevelSwitch:5|L6_Gem straight Gem:20|L6_Enemy straight Enemy:25|L6_Plain straight|L6_Plain2 straight|L6_Plain3 straight" +
			"|L6_Left turnLeft|L6_Right turnRight|L6_End straight" };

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
			level.Sections.AddRange(parts.Skip(1).Select(Piece));
			pool.Levels.Add(level);
		}
		pool.Levels[3].water = new GameObject("Water");
		pool.Levels[3].water.SetActive(false);
		game.tutorialEnemies = new[] { GameScene.Named("Part05").GetComponentInChildren<Enemy>(true).transform };
	}

	// A piece: floor, StartNode at its pivot, EndNode (and EndRightNode on a fork) where the next one joins, path points, items.
	static PiecePrefab Piece(string spec)
	{
		string[] w = spec.Split(' ');
		var type = (TriggerState)Enum.Parse(typeof(TriggerState), w[1]);
		GameObject go = Go(w[0], null, "PiecePrefab SpawnAssets");
		var piece = go.GetComponent<PiecePrefab>();
		piece.type = type;
		piece.StartNode = Go("StartNode", go.transform).transform;
		piece.reviveLookAt = Node(go, "ReviveLookAt", 0f, 10f, 0f);
		bool turn = type != TriggerState.straight;
		float side = type == TriggerState.turnRight ? 1f : -1f;
		if (!turn)
		{
			piece.EndNode = Node(go, "EndNode", 0f, 40f, 0f);
			piece.Path.AddRange(new[] { 10f, 20f, 30f, 40f }.Select(z => new Vector3(0f, 0f, z)));
			Box(go, "Floor", new Vector3(0f, -0.5f, 20f), new Vector3(10f, 1f, 40f), false);
		}
		else
		{
			piece.EndNode = Node(go, "EndNode", side * 20f, 30f, side * 90f);
			if (type == TriggerState.turnLeftOrRight) piece.EndRightNode = Node(go, "EndRightNode", 20f, 30f, 90f);
			piece.Path.AddRange(new[] { new Vector3(0f, 0f, 15f), new Vector3(0f, 0f, 30f), new Vector3(side * 10f, 0f, 30f), new Vector3(side * 20f, 0f, 30f) });
			Box(go, "Floor", new Vector3(type == TriggerState.turnLeftOrRight ? 0f : side * 7.5f, -0.5f, 17.5f), new Vector3(type == TriggerState.turnLeftOrRight ? 40f : 25f, 1f, 35f), false);
			Item(piece, "90DegreeTurn:27");
			Item(piece, (type == TriggerState.turnLeftOrRight ? "ChasmDoor" : "Cliff") + ":38");
		}
		GameObject barrier = Box(go, "InvincibleCollider", new Vector3(-6f, 1f, 20f), new Vector3(1f, 2f, 40f), true, "MeshRenderer");
		barrier.layer = 14;
		go.GetComponent<SpawnAssets>().invincibleCollider = barrier;
		foreach (string item in w.Skip(2)) Item(piece, item);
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

	// One trigger (or enemy, rope, box...) the code reacts to, "Kind:z" along the piece.
	static void Item(PiecePrefab piece, string item)
	{
		string kind = item.Split(':')[0];
		float z = float.Parse(item.Split(':')[1]);
		GameObject p = piece.gameObject;
		switch (kind)
		{
			case "Wall":
			case "Cliff":
			case "ChasmDoor":
			case "DeathObstacle_Intro":
				GameObject obstacle = Box(p, kind, new Vector3(kind == "DeathObstacle_Intro" ? -8f : 0f, kind == "Wall" ? 0.75f : 2f, z),
					new Vector3(10f, kind == "Wall" ? 1.5f : 4f, kind == "Wall" ? 1f : 4f), true, "DeathObstacle");
				obstacle.tag = "DeathObstacle";
				obstacle.layer = 10;
				obstacle.GetComponent<DeathObstacle>().dot = kind == "Wall" ? DeathObstacleType.Wall : kind == "ChasmDoor" ? DeathObstacleType.ChasmDoor : DeathObstacleType.Cliff;
				piece.Obstacles.Add(obstacle);
				break;
			case "Enemy":
			case "Golem":
				GameObject enemy = Go(kind, p.transform, "Animation Enemy");
				enemy.transform.localPosition = new Vector3(0f, 0f, z);
				GameObject death = Box(enemy, "DeathObstacle", new Vector3(0f, 1f, 0f), new Vector3(4f, 2f, 1f), true, "DeathObstacle");
				death.tag = "DeathObstacle";
				death.layer = 10;
				death.GetComponent<DeathObstacle>().dot = DeathObstacleType.Enemy;
				GameObject kill = Box(enemy, "KillTrigger", new Vector3(0f, 1f, -3f), new Vector3(10f, 2f, 4f), true, "KillTrigger");
				kill.tag = "KillTrigger";
				kill.GetComponent<KillTrigger>().deathTrigger = death.GetComponent<Collider>();
				enemy.GetComponent<Enemy>().triggers = new[] { kill.GetComponent<Collider>(), death.GetComponent<Collider>() };
				enemy.GetComponent<Enemy>().level = kind == "Golem" ? 5 : 1;
				piece.Enemies.Add(enemy);
				break;
			case "DeathWall":
				Box(p, kind, new Vector3(0f, 2.7f, z), new Vector3(10f, 3f, 1f), false).tag = "DeathWall";
				break;
			case "Rope":
				p.transform.Find("Floor").gameObject.SetActive(false);
				Box(p, "Floor", new Vector3(0f, -0.5f, 7.5f), new Vector3(10f, 1f, 15f), false);
				Box(p, "FloorFar", new Vector3(0f, -0.5f, 35f), new Vector3(10f, 1f, 10f), false);
				Box(p, "SafetyNet", new Vector3(0f, -10f, 22.5f), new Vector3(10f, 1f, 15f), true, "DeathSafetyNet");
				GameObject rope = Box(p, "Rope", new Vector3(0f, 4.5f, z), new Vector3(10f, 4f, 6f), true, "RopeSwing");
				rope.tag = "RopeTrigger";
				rope.GetComponent<RopeSwing>().ropeEnd = Node(p, "RopeEnd", 0f, 32f, 0f);
				rope.GetComponent<RopeSwing>().ropeEnd.localPosition += Vector3.up * 3f;
				break;
			case "StateChanger":
				var changer = Box(p, kind, new Vector3(0f, 2f, z), new Vector3(10f, 4f, 2f), true, "StateChanger").GetComponent<StateChanger>();
				changer.tag = kind;
				changer.state = "Running";
				changer.sub_state = "Grounded";
				changer.ChangeRunningSpeed = true;
				changer.running_speed = 45f;
				break;
			case "AnimatedBox":
			case "NimusBox":
				Box(p, kind, new Vector3(0f, 1f, z), new Vector3(6f, 2f, 4f), true, "Animation TreasureBox");
				break;
			default:
				// Plain tagged triggers, and the ones whose script is named after them.
				string tag = kind.StartsWith("LevelSwitch") ? "LevelSwitch" : kind;
				string script = kind == "Tutorial" ? "Trigger_Tutorial" : kind == "EnemyTutorial" ? "EnemyLevelTriggerTutorial" : kind == "DeathIntro" ? "DeathIntro" : "";
				GameObject trigger = Box(p, kind, new Vector3(0f, 2f, z), new Vector3(kind == "90DegreeTurn" ? 10f : 10f, 4f, kind == "90DegreeTurn" ? 16f : kind == "JumpTrigger" ? 20f : 2f), true, script);
				if (script == "" || kind == "DeathIntro") { }
				if (new[] { "Gem", "LevelSwitch", "JumpTrigger", "TreeTrigger", "90DegreeTurn" }.Contains(tag)) trigger.tag = tag;
				if (kind == "90DegreeTurn") Add(trigger, typeof(Turn90Degrees)).GetType();
				if (kind == "90DegreeTurn") trigger.GetComponent<Turn90Degrees>().tState = piece.type;
				break;
		}
	}
}
