public class Constantes
{
	/// <summary>
	/// Holds the target scene name across the switch to the Loading scene.
	/// </summary>
	private static string SCENE_TO_LOAD = "";
	public static void SetSceneToLoad(string value) { SCENE_TO_LOAD = value; }
	public static string GetSceneToLoad() { return SCENE_TO_LOAD; }

	public static int LEVEL_QUANTITY = 20;

	/// <summary>
	/// Level the share screen was opened from, set by ButtonCompartilhar and read by ButtonVoltar.
	/// </summary>
	public static int LEVEL_ACTUAL;
}
