using UnityEngine;
using System.Collections;

/// <summary>
/// Sits on the scene's full-screen black quad; with no quad in the scene the fades still wait their time.
/// </summary>
public class ScreenFade : MonoBehaviour {
	
	// the quad of the current scene
	private static Renderer quad;
	
	void Awake () {
		quad = GetComponent<Renderer>();
	}
	
	// fade the screen out over time, then load the scene
	public static IEnumerator LoadLevel(string level, float time){
		for (float t = 0; t < time; t += Time.deltaTime){
			SetAlpha(t / time);
			yield return null;
		}
		SetAlpha(1);
		Application.LoadLevel(level);
	}
	
	// fade the screen back in over time
	public static IEnumerator FadeIn(float time){
		for (float t = 0; t < time; t += Time.deltaTime){
			SetAlpha(1 - t / time);
			yield return null;
		}
		SetAlpha(0);
	}
	
	static void SetAlpha(float alpha){
		if (quad){ quad.material.color = new Color(0, 0, 0, alpha); }
	}
}
