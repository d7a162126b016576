// Locks and unlocks skulls on level 2
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Exit : MonoBehaviour
{
	public bool @lock;
	public Exit ()
	{
		@lock = true;
		}
		
	// Unlock skulls after 1 second
	public IEnumerator UnlockKeys ()
	{
		yield return new WaitForSeconds(1);
		@lock = false;
		}
	public void Update ()
	{
		// A new coroutine starts every frame, so lock clears one second after the first frame and
		// stays false.
		StartCoroutine(UnlockKeys());
		// Unlocked
		if (@lock == false)
		{
			// Destroy score counter and go to intro sequence.
			if (Input.GetButtonDown("Fire1"))
			{
				// Destroy any score counters
				Destroy(GameObject.Find("Score(Clone)"));
				
				// Load
				Application.LoadLevel(0);
				}
			
			}
		}
}
