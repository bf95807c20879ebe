// Plays the Inspector's part: gives a script's unset serialized fields plain objects of their declared types.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

static class Filler
{
	// Every clip name src and Enemy play, given to each Animation the scenes build (one-shot clips last 0.6 s).
	public static readonly string[] Clips = ("360Attack Attack AttackLeft BombThrow CharSelect FallOffCliff GrabVine HoldVineLoop Idle Idle2 Idle3 " +
		"Jump JumpOffVine KingOfThieves L_Attack1 L_Attack2 L_Attack3 L_BattleIdle L_CharSelect L_FallOffCliff L_Idle1 L_Idle2 L_Jump " +
		"L_KingOfThieves L_Run L_SelectionTurn L_Slide L_SmashIntoWall L_Stunned L_SuperAttack L_VineSwing NimusStaggerBack Run " +
		"SelectionTurn Slide Stunned Super360Attack WallSmash box_close box_open Parry Die").Split(' ');

	// A type of src or of the stand-ins, by name.
	public static Type T(string name)
	{
		Type t = typeof(GameManager).Assembly.GetType(name) ?? typeof(UILabel).Assembly.GetType(name) ?? typeof(GameObject).Assembly.GetType("UnityEngine." + name);
		if (t == null) throw new ArgumentException("no type " + name);
		return t;
	}

	public static GameObject Go(string name, Transform parent, params Type[] types)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent, false);
		foreach (Type t in types) Add(go, t);
		return go;
	}

	public static GameObject Go(string name, Transform parent, string types)
	{
		return Go(name, parent, types.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(T).ToArray());
	}

	public static Component Add(GameObject go, Type t)
	{
		if (t == typeof(Collider)) t = typeof(BoxCollider);
		if (t == typeof(Renderer)) t = typeof(MeshRenderer);
		Component c = go.GetComponent(t) ?? go.AddComponent(t);
		if (c is Animation a && a["Run"] == null)
			foreach (string clip in Clips) a.AddClip(clip, clip.Contains("Run") || clip.Contains("Idle") || clip.Contains("Loop") ? 1f : 0.6f);
		return c;
	}

	// Fills c's null public fields. A spec "field [length] [@Parent] [Type...] [/Type+Type/Type...]" shapes one field:
	// the array length, the object its entries go under (default: c's object), components each entry gets,
	// and its children, one per /, with their components; "field -" leaves it null. Arrays default to one entry.
	public static void Fill(Component c, params string[] specs)
	{
		var table = specs.Select(s => s.Split(' ', StringSplitOptions.RemoveEmptyEntries)).ToDictionary(s => s[0]);
		for (Type type = c.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
			foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				object value = f.GetValue(c);
				if (!f.IsPublic || f.IsDefined(typeof(NonSerializedAttribute)) || value is Object || value is IList l && !l.Contains(null)) continue;
				string[] spec;
				table.TryGetValue(f.Name, out spec);
				spec = spec ?? new[] { f.Name };
				if (spec.Contains("-")) continue;
				Type ft = f.FieldType, et = ft.IsArray ? ft.GetElementType() : ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) ? ft.GetGenericArguments()[0] : null;
				if (!typeof(Object).IsAssignableFrom(et ?? ft)) continue;
				Transform parent = c.transform;
				string at = spec.FirstOrDefault(s => s[0] == '@');
				if (at != null) parent = Engine.AllObjects.First(o => o.name == at.Substring(1)).transform;
				if (et == null) { f.SetValue(c, Make(ft, f.Name, parent, spec, c.gameObject)); continue; }
				int n = spec.Select(s => int.TryParse(s, out int k) ? k : -1).Max();
				var list = (IList)value ?? (ft.IsArray ? Array.CreateInstance(et, Math.Max(n, 1)) : (IList)Activator.CreateInstance(ft));
				if (list.Count == 0) for (int i = 0; i < Math.Max(n, 1); i++) list.Add(null);
				for (int i = 0; i < list.Count; i++)
					if (list[i] == null) list[i] = Make(et, f.Name + i, parent, spec, null);
				f.SetValue(c, list);
			}
	}

	static object Make(Type t, string name, Transform parent, string[] spec, GameObject owner)
	{
		if (!typeof(Component).IsAssignableFrom(t) && t != typeof(GameObject))
		{
			var o = (Object)Activator.CreateInstance(t, true);
			o.name = name;
			return o;
		}
		if (owner != null && t != typeof(Transform) && owner.GetComponent(t) != null) return owner.GetComponent(t);
		GameObject go = Go(name, parent);
		foreach (string s in spec.Skip(1).Where(s => char.IsLetter(s[0]))) Add(go, T(s));
		int child = 0;
		foreach (string s in spec.Where(s => s[0] == '/').SelectMany(s => s.Split('/', StringSplitOptions.RemoveEmptyEntries)))
			Go(name + "_" + child++, go.transform, s.Split('+').Select(T).ToArray());
		if (t == typeof(GameObject)) return go;
		return t == typeof(Transform) ? go.transform : Add(go, t);
	}
}
