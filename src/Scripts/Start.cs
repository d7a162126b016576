/*
 * Title screen where Fire1 loads level 1 unless loading is set; it draws texture1 and, after a
 * random delay, flashes texture2 over it for 12 GUI calls.
 */
using System;
using UnityEngine;
	
[Serializable]
public class Start : MonoBehaviour
{
	public bool loading;
	public Texture2D texture1;
	public Texture2D texture2;
	public int tick = 0;
	public int textick = 0;
	public int randfactor = 100;
	public void OnGUI ()
	{
				if (Input.GetButtonDown ("Fire1") && !loading)
				Application.LoadLevel(1);
				GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height),texture1);
				tick = tick + 1;
				if(tick > randfactor)
				{
					if (textick < 12)
					{
						textick = textick + 1;
						GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height),texture2);
						}
						else
						{
							tick = 0;
							// The next flash waits 1000 to 1300 OnGUI calls, since Random.value
							// lies between 0 and 1.
							randfactor = (int)(1000 + (300 * UnityEngine.Random.value));
							textick = 0;
							}
					}
		}
}
