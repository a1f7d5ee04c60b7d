using UnityEngine;

// small helpers shared by the menus and the HUD
public class Functions {
	
	// pad text with padChar up to length, at the left or the right
	public static string Pad(string text, string padChar, int length, bool left){
		return left ? text.PadLeft(length, padChar[0]) : text.PadRight(length, padChar[0]);
	}
}
