using UnityEngine;

/// <summary>
/// Static copies let the buttons reach the selection panels; selectStage is 0 character, 1 theme, 2 level.
/// </summary>
public class SelectionScene : MonoBehaviour {
	
	// keep references to the panels
	public static GameObject characterSelect;
	public static GameObject themeSelect;
	public static GameObject levelSelect;
	public static int selectStage;
	// chosen theme name and level number, set by Button
	public static string levelToLoad;
	public static int levelNumber;
	
	// expose the panels to the inspector
	public GameObject characterPanel;
	public GameObject themePanel;
	public GameObject levelPanel;
	
	void Start () {
		//set the references
		characterSelect = characterPanel;
		themeSelect = themePanel;
		levelSelect = levelPanel;
		selectStage = 0;
	}
}
