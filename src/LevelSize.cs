using UnityEngine;

public class LevelSize : MonoBehaviour {
	
	
	// store the edge of our game screen levels lie within. Use in several scripts
	public static float height = 3.5f;
	/// <summary>
	/// Used as bounds around the origin, e.g. x runs from -8 to 8.
	/// </summary>
	public static float width = 8f;

}
