/*
 * Keeps the global selection state for theme, vehicle color, level and day/night shift. Each one
 * is an index into a fixed table, with getters and step methods that wrap around. All state is in
 * static fields, so every caller shares the same selection. Moving the shift past its last entry
 * also moves the level on and calls MaterialList.UpdateTerrainMaterial.
 */
using UnityEngine;

public class ColorList {

	public const int TOTAL_THEME_COLORS = 5;
	public const int TOTAL_VEHICLE_COLORS = 10;

	/// <summary>
	/// There are six entries, one more than TOTAL_THEME_COLORS, because the theme methods use that
	/// constant as the highest valid index, 0 to 5.
	/// </summary>
	private static Color[] themeColors = new Color[6]{CreateColor(255,255,255,255), CreateColor(250,187,17,255), 
		CreateColor(50,50,200,255), CreateColor(50,250,100,255),CreateColor(200,50,50,255), CreateColor(120,30,200,255)};

	public static int ThemeIndex = 0;

	private static Color[] vehicleColors = new Color[10] {CreateColor(250,230,50,255), CreateColor(100,230,50,255),
		CreateColor(230,30,30,255), CreateColor(50,170,230,255), CreateColor(50,50,230,255), CreateColor(230,50,217,255),
		CreateColor(230,70,50,255), CreateColor(230,230,230,255), CreateColor(170,40,230,255), CreateColor(20,20,20,255)
	};
	public static int ColorIndex = 0;

	public static string[] levelNames = new string[5] {"Grass", "Snow", "Desert", "Mountain", "Lava"};
	public static Color[] levelColors = new Color[5] {CreateColor(0,43,0,255), CreateColor(255,255,255,255), 
		CreateColor(239,136,17,255), CreateColor(20,20,20,255), CreateColor(137,67,67,255) };

	public static int LevelIndex = 0;
	public static string[] levelShifts = new string[2] {"Day", "Night"};
	public static int ShiftIndex = 0;

	public static Color GetThemeByIndex() {
		return themeColors[ThemeIndex];
	}
	
	public static void IncrementThemeIndex() {
		ThemeIndex++;
		// This uses > rather than >=, so index 5 is reached before wrapping to 0, and the
		// decrement wraps 0 back to 5.
		if(ThemeIndex > TOTAL_THEME_COLORS)
			ThemeIndex = 0;
	}

	public static void DecrementThemeIndex() {
		ThemeIndex--;
		if(ThemeIndex < 0)
			ThemeIndex = TOTAL_THEME_COLORS;
	}

	public static Color GetVehicleColorByIndex() {
		return vehicleColors[ColorIndex];
	}

	public static void IncrementVehicleColorIndex() {
		ColorIndex++;
		// Here the constant is a count, so indices run from 0 to 9.
		if(ColorIndex >= TOTAL_VEHICLE_COLORS)
			ColorIndex = 0;
	}

	public static void DecrementVehicleColorIndex() {
		ColorIndex--;
		if(ColorIndex < 0)
			ColorIndex = TOTAL_VEHICLE_COLORS - 1;
	}

	public static Color CreateColor(float r, float g, float b, float a) {
		// It scales 0 to 255 channel values to Unity's 0 to 1 range, so 250 becomes about 0.98.
		return new Color(r/255f, g/255f, b/255f, a/255f);
	}

	public static void IncrementLevelIndex() {
		LevelIndex++;
		if(LevelIndex > levelNames.Length - 1)
			LevelIndex = 0;
	}

	public static string GetLevelName() {
		return levelNames[LevelIndex];
	}

	public static Color GetLevelColor() {
		return levelColors[LevelIndex];
	}

	public static string GetShiftName() {
		return levelShifts[ShiftIndex];
	}

	public static void IncrementShiftIndex() {
		ShiftIndex++;
		// After the last shift the level moves on, so Grass Night becomes Snow Day. The level is
		// stepped before the material call, so that call already sees the new level.
		if(ShiftIndex > levelShifts.Length - 1) {
			IncrementLevelIndex();
			MaterialList.UpdateTerrainMaterial();
			ShiftIndex = 0;
		}
	}

	public static string GetLevelShift() {
		return levelShifts[ShiftIndex];
	}
}
