/*
 * Keeps the final level, kill count and score that Spawn copies in, and draws them over a
 * full-screen backdrop.
 */
using System;
using UnityEngine;

[Serializable]
public class Score : MonoBehaviour
{
	public int level = 0;
	public int score = 0;
	public int killCount = 0;
	public GUISkin MyGUI;
	public Texture2D backdrop;
	public void Start ()
	{
		// Survives scene loads until Exit destroys it by finding "Score(Clone)".
		DontDestroyOnLoad(this);
		}
		
	// End Screen
	public void OnGUI ()
	{
		float scaleX = 1.28f;
		float scaleY = 1.706f;
		int scaleX2 = 1;
		int scaleY2 = 1;
		if (Screen.fullScreen)
		{
			scaleX2 = (int)scaleX;
			scaleY2 = (int)scaleY;
			}
		
		// Backdrop
		GUI.skin = MyGUI;
		GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height),backdrop);
		
		// Labels are placed around mid-height: level 135 pixels above, score 130 below.
		GUI.Label(new Rect((625)*scaleX2, (Screen.height/2) - (135)*scaleY2, 1000, 50*scaleY2), "" + level);
		GUI.Label(new Rect((615)*scaleX2, (Screen.height/2) - (5)*scaleY2, 1000, 50*scaleY2), "" + killCount);
		GUI.Label(new Rect((605)*scaleX2, (Screen.height/2) + (130)*scaleY2, 1000, 50*scaleY2), "" + score);
		}
}
