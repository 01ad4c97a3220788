using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Same overlay as fade_2 but at 0.05 per second, so about 20 seconds from opaque to clear. Alpha
/// starts at 1 only when the component is created.
/// </summary>
public class fadescript : MonoBehaviour {
	public Texture2D myGUITexture;
	private float alpha = 1.0f;
	private float fadeDir = -1f;
	private float fadeSpeed = 0.05f;

	private int drawDepth = -1000; //setting depth to show me the texture

	void OnGUI() {
		if (Event.current.type == EventType.Repaint) //OnGUI runs once per event, so step alpha once a frame
			alpha += fadeDir * fadeSpeed * Time.deltaTime; //increasing or decreasing to aplha to over / under 1
		alpha = Mathf.Clamp01(alpha); //make sure alpha is not over 1
				
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha); //set the alpha channel of my GUI color
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), myGUITexture); //draw texture to fill the screen
		GUI.depth = drawDepth; // making sure the texture appair on top
	
		
	}
	
	
}
