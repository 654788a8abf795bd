// The host's part (what Unity's scene files and inspector do): makes a scene object from a slash
// path, with its tag and components, reusing the objects already made on that path.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Make
{
	static readonly Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();

	/// <summary>Forgets the paths of the scene built before (call at the start of each scene or asset).</summary>
	public static void Begin()
	{
		made.Clear();
	}

	/// <summary>The object at the slash path ("Canvas/HudPanel/HealthBar"), made with its parents if new.</summary>
	public static GameObject Object(string path, string tag = null, params Type[] components)
	{
		GameObject obj;
		if (!made.TryGetValue(path, out obj))
		{
			int slash = path.LastIndexOf('/');
			obj = new GameObject(path.Substring(slash + 1));
			if (slash >= 0)
			{
				obj.transform.SetParent(Object(path.Substring(0, slash)).transform, false);
			}
			made[path] = obj;
		}
		if (tag != null)
		{
			obj.tag = tag;
		}
		foreach (Type type in components)
		{
			obj.AddComponent(type);
		}
		return obj;
	}

	/// <summary>Adds a component of type T to the object at the path and returns it.</summary>
	public static T Add<T>(string path, string tag = null) where T : Component
	{
		return Object(path, tag).AddComponent<T>();
	}

	/// <summary>The object at the path, placed at a world position.</summary>
	public static GameObject At(string path, Vector3 position, string tag = null, params Type[] components)
	{
		GameObject obj = Object(path, tag, components);
		obj.transform.position = position;
		return obj;
	}
}
