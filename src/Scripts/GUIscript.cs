using System;
using UnityEngine;

[Serializable]
public class GUIscript : MonoBehaviour
{
	public Texture2D controlTexture;
	public Texture2D healthTexture;
	public void OnGUI ()
	{
		float scaleX = 1.5f;
		float scaleY = 1.7f;
		int scaleX2 = 1;
		int scaleY2 = 1;
		if (Screen.fullScreen)
		{
			// The cast truncates both 1.5 and 1.7 to 1.
			scaleX2 = (int)scaleX;
			scaleY2 = (int)scaleY;
			}
			
		// Assign health as scalar
		int health = 74 * ((Spawn)GetComponent("Spawn")).health / 50 * scaleY2;
		
		// Draw health bar depending on status, health/factor/scale
		GUI.DrawTexture(new Rect(Screen.width - (100 * scaleX2), Screen.height + ((74 - 80) - health) * scaleY2, 72*scaleX2, health*scaleY2 ),healthTexture);		
		
		// Draw screen control panel on left.	
		GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height),controlTexture, ScaleMode.StretchToFill );
		}
}
