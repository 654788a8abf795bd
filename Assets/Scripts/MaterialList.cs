/*
 * Builds Resources paths for vehicle and terrain materials and loads them. The terrain material is
 * chosen by appending the name ColorList.GetLevelName returns to the terrain folder, and
 * UpdateTerrainMaterial puts it on three named tiles under the object HierarchyList.Obtain gives
 * for "Terrain".
 */
using UnityEngine;

public class MaterialList  {

	public const string MATERIAL_PATH = "Model/Vehicle/Assets/Materials/Vehicle1/";
	public const string INSTANCE = " (Instance)";
	public const string BODY = "Body";
	public const string BRAKE_LIGHT_OFF = "BrakeLightOff";
	public const string BRAKE_LIGHT_ON = "BrakeLightOn";
	public const string FRONT_LIGHT_OFF = "FrontLightOff";
	public const string FRONT_LIGHT_ON = "FrontLightOn";
    public const string TERRAIN_MATERIAL_PATH = "Model/Terrain/Assets/Materials/";

    public static string GetMaterialByIndex()
    {
        return  MATERIAL_PATH;
    }

    public static Material GetMaterial(string name)
    {
        // Resources.Load returns null when no asset sits at the path, so a wrong name gives a null
        // material rather than an error here.
        return Resources.Load<Material>(MATERIAL_PATH + name);
    }

    public static Material GetTerrainMaterialByIndex()
    {
        return Resources.Load<Material>(TERRAIN_MATERIAL_PATH + ColorList.GetLevelName());
    }

    public static void UpdateTerrainMaterial()
    {
        GameObject t = HierarchyList.Obtain("Terrain");
        // Each tile gets its own Load call. A tile renamed in the scene makes FindChild return
        // null, and the GetComponent call then throws.
        t.transform.FindChild("mountain_tile").GetComponent<MeshRenderer>().material = MaterialList.GetTerrainMaterialByIndex();
        t.transform.FindChild("grass_tile").GetComponent<MeshRenderer>().material = MaterialList.GetTerrainMaterialByIndex();
        t.transform.FindChild("grass_tile 1").GetComponent<MeshRenderer>().material = MaterialList.GetTerrainMaterialByIndex();
    }
}
