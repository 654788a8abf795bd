/*
 * Gathers the scene's tag and name strings and wraps Unity lookups: tag searches for the player
 * and camera, a name search for the directional light, and prefab loading from Resources.
 */
using UnityEngine;

public class HierarchyList {
	//Gameobjects
	public const string PLAYER = "Player";
	public const string CAMERA = "MainCamera";
	public const string FRONT_LIGHT = "FrontLight";
	public const string BRAKE_LIGHT = "BrakeLight";
	public const string FRONT_SPOT_LIGHT = "FrontSpotLight";
	public const string BRAKE_SPOT_LIGHT = "BrakeSpotLight";
	public const string LEVEL_TEXT = "LevelText";
	public const string SHIFT_TEXT = "ShiftText";
	public const string CURRENCY_VALUE = "CurrencyValue";
	public const string TERRAIN = "Terrain";
	public const string CRYSTAL = "Crystal";
	public const string ROLLING_STONE = "RollingStone";
	public const string ROAD_STONE = "RoadStone";
	public const string TREE = "Tree";

	public static GameObject GetPlayer() {
		// Returns null when no active object carries the tag.
		return GameObject.FindWithTag(PLAYER);
	}

	public static GameObject GetCamera() {
		return GameObject.FindWithTag(CAMERA);
	}

	public static GameObject Obtain(string name) {
		// The path is relative to a Resources folder, so Obtain(CRYSTAL) loads "Prefab/Crystal".
		// It returns null if nothing is found and does not instantiate the prefab.
		return Resources.Load<GameObject>("Prefab/" + name);
	}

	public static GameObject GetLight() {
		// Matches the object's exact name, unlike the tag searches above.
		return GameObject.Find("Directional Light");
	}
}
