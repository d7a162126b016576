/*
 * Shows the intro image and, while level 2 is still streaming, a progress bar and bottom overlay;
 * once it can load, Fire1 loads it.
 */
using System;
using UnityEngine;
	
[Serializable]
public class Loading : MonoBehaviour
{
	public Texture2D tex1;
	public Texture2D bar;
	public Texture2D tex2;
	public void OnGUI ()
	{
		// Static Scaling factor
		float scaleX = 1.28f;
		float scaleY = 1.7f;
		int scaleX2 = 1;
		int scaleY2 = 1;
		if (Screen.fullScreen)
		{
			// Casting truncates 1.28 and 1.7 to 1.
			scaleX2 = (int)scaleX;
			scaleY2 = (int)scaleY;
			}
		
		// Intro Image
		GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height),tex1);
		
		// Draw loading bar if still loading
		if (Application.CanStreamedLevelBeLoaded(2) == false)
		{
			// Bar width is progress times 750: half loaded gives 375 pixels.
			GUI.DrawTexture(new Rect( 20*scaleX2, 362*scaleY2, Application.GetStreamProgressForLevel(2) * 750 * scaleX2, 30 * scaleY2), bar);
			GUI.DrawTexture(new Rect( 0, (450 - 122) * scaleY2, 800 * scaleX2, 122 * scaleY2), tex2);
			}
			else
			{
			// Start if all loaded
			if (Input.GetButtonDown("Fire1"))
			Application.LoadLevel(2);
			}
		}
}
