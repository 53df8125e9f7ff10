// Prefabs loaded by path: the track chunks (Segments/ for the endless track, Prefabs/Segments/GROUP/ for stage levels), walls, the waypoint marker.
using System;
using System.Collections.Generic;
using UnityEngine;

static class Chunks
{
	public static readonly string[] Ids = { "W03", "W04", "W05", "F05", "F02", "N02", "N03", "N04", "N05", "F04", "F08", "F09", "N10", "F03", "F06", "F07", "F10", "N07", "R01", "R02" };

	public static Dictionary<string, Action<GameObject>> Registry()
	{
		Dictionary<string, Action<GameObject>> d = new Dictionary<string, Action<GameObject>>();
		foreach (string id in Ids)
		{
			string chunk = id;
			d["Segments/" + id] = root => Chunk(root, chunk);
			string group = id[0] == 'W' ? "WIDE" : id[0] == 'N' ? "NARROW" : id[0] == 'F' ? "FTURN" : null;
			if (group != null) d["Prefabs/Segments/" + group + "/" + id] = root => Chunk(root, chunk);
		}
		d["Prefabs/Segments/StartEnd"] = root => root.AddComponent<SpriteRenderer>().sprite = Make.Sprite("StartEnd");
		d["Prefabs/WaypointMarker"] = root =>
		{
			root.AddComponent<SpriteRenderer>().sprite = Make.Sprite("WaypointMarker");
			root.AddComponent<WaypointMarker>();
		};
		for (int i = 0; i < 3; i++) d["Prefabs/Walls/Wall" + i] = root => Wall(root, 6.4f);
		return d;
	}

	// A wall to die on: any trigger not tagged EndTrigger or Starbox kills; layer Walls for the waypoint raycast.
	static void Wall(GameObject wall, float height)
	{
		wall.AddComponent<SpriteRenderer>().sprite = Make.Sprite(wall.name);
		BoxCollider2D box = wall.AddComponent<BoxCollider2D>();
		box.isTrigger = true;
		box.size = new Vector2(1f, height);
		wall.layer = LayerMask.NameToLayer("Walls");
	}

	// A marker trigger: tagged EndTrigger, as the character's collider dies on any other tag but Starbox.
	static GameObject Marker(string name, GameObject parent, float y)
	{
		GameObject go = Make.Box(name, parent, 0f, y);
		go.tag = "EndTrigger";
		return go;
	}

	// A chunk 10 units high below its pivot: two walls, a checkpoint marker, a bot turner and the end objects; R01 and R02 carry more.
	static void Chunk(GameObject root, string id)
	{
		Segment seg = root.AddComponent<Segment>();
		seg.height = 10f;
		seg.renderer = root.AddComponent<SpriteRenderer>();
		seg.renderer.sprite = Make.Sprite(id);
		Wall(Make.Obj("WallLeft", root, -5f, -5f), 10f);
		Wall(Make.Obj("WallRight", root, 5f, -5f), 10f);
		GameObject cp = Marker("CheckpointMarker", root, -9f);
		seg.checkpointMarker = cp.AddComponent<CheckpointMarker>();
		seg.checkpointMarker.markerSprite = Make.Art("CheckpointSprite", cp, 0f, 0f).gameObject;
		Marker("Turner", root, -4f).AddComponent<Turner>().gameObject.AddComponent<TurnerMarker>();
		seg.endObjects = Make.Obj("EndObjects", root, 0f, 0f).AddComponent<EndObjects>();
		seg.endObjects.endMarker = Make.Art("EndMarker", seg.endObjects.gameObject, 0f, 0f).gameObject;
		if (id == "R01")
		{
			seg.m_levelText = Make.Label("LevelText", root, 0f, -5f, "LEVEL");
			GameObject end = Marker("EndTrigger", root, -1f);
			EndTrigger et = end.AddComponent<EndTrigger>();
			et.m_spawnObject = Make.Obj("SpawnPoint", end, 0f, 0.5f);
			et.m_sprite = end.GetComponent<SpriteRenderer>();
			et.m_greenSprite = Make.Sprite("EndTriggerGreen");
			et.m_graySprite = Make.Sprite("EndTriggerGray");
		}
		if (id == "R02")
		{
			Marker("Tutorial1", root, -6f).AddComponent<TutorialHandler>().endMarker = seg.endObjects.endMarker;
			Marker("Tutorial2", root, -2f).AddComponent<TutorialHandler>().endMarker = seg.endObjects.endMarker;
			Marker("NoScoreMarker", root, -1f).AddComponent<NoScoreMarker>();
		}
	}
}
