using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Spawn : MonoBehaviour
{
	public GameObject zombie;
	public int zombieCount = 1;
	public int level = 1;
	public int killcount = 0;
	public Texture2D leveltex;
	private bool levelup = false;
	private int tick = 0;
	public int health = 20;
	public GameObject scoreP;
	private int score = 0;
	public GUISkin MyGUI;
	
	// Place a wave of zombies around the rogue and schedule the next wave.
	public void SpawnZombies ()
	{
		for (int i = 0; i < zombieCount; ++i)
		{
			float offsetX = (UnityEngine.Random.value - 0.5f) * 2;
			float offsetZ = (UnityEngine.Random.value - 0.5f) * 2;
			// Zombies land within 8 units on x and 15 on z, shifted 20 and 10 along held input,
			// and 14 below.
			GameObject newZombie = (GameObject)Instantiate(zombie, new Vector3(transform.position.x + offsetX * 8 + Input.GetAxis("Horizontal") * 20, transform.position.y - 14, transform.position.z + offsetZ * 15 + Input.GetAxis("Vertical") * 10), Quaternion.identity);
			((Enemy)newZombie.GetComponent("Enemy")).movespeed = (int)(1.5f * level + UnityEngine.Random.value * 5);
			((Enemy)zombie.GetComponent("Enemy")).follow = false;
			}
		// Each wave schedules the next, so spawning never stops while this object exists.
		StartCoroutine(WaitforSpawn());
		}
		
	// Direct
	public void Start ()
	{
		SpawnZombies();
		}
		
	public void Update ()
	{
		// If killcount has been reached, level up, add zombieCount and level
		if (killcount >= (level * zombieCount))
		{
			// killcount is cumulative against the raised count: level 1 needs 1 kill, level 2 then
			// needs 2*3 = 6.
			levelup = true;
			zombieCount = zombieCount + 2;
			level = level + 1;
			}
		if (health < 0)
		{
		// Health must drop below zero; the Score object carries the results into level 3.
		GameObject scoreCounter = (GameObject)Instantiate(scoreP, new Vector3(0,0,0), Quaternion.identity);
		((Score)scoreCounter.GetComponent("Score")).score = score;
		((Score)scoreCounter.GetComponent("Score")).killCount = killcount;
		((Score)scoreCounter.GetComponent("Score")).level = level;
		Application.LoadLevel(3);
	}
}

	public void OnGUI ()
	{
		// Static Scaling factor
		float scaleX = 1.28f;
		float scaleY = 1.7f;
		int scaleX2 = 1;
		int scaleY2 = 1;
		if (Screen.fullScreen)
		{
			scaleX2 = (int)scaleX;
			scaleY2 = (int)scaleY;
			}
						
		GUI.skin = MyGUI;
		// Start level up sequence
		if (levelup)
		{
			// OnGUI runs several times per frame, so 200 ticks is not a fixed time.
			++tick;
			// Display level header
			GUI.DrawTexture(new Rect( Screen.width/2 - (144) * scaleX2, Screen.height/2 - (200) * scaleY2, (288) * scaleX2, (142) * scaleY2), leveltex);
			
			// Remove header after short ammount of time.
			if (tick > 200) { levelup = false; tick = 0;}
			}
		
		// Draw score and killcount
		GUI.Label(new Rect(20*scaleX2, 20*scaleY2, 300*scaleX2, 50*scaleY2), ""+score);
		GUI.Label(new Rect(85*scaleX2, (Screen.height)-(60*scaleY2), 300*scaleX2, 50*scaleY2), ""+killcount);
	}
	

	public void Kill ()
	{
		++killcount;
		score = score + 100;
		}
		
	/// <summary>
	/// Delay grows with level, e.g. level 2 waits 3 + 3 = 6 seconds.
	/// </summary>
	public IEnumerator WaitforSpawn ()
	{
		// Spawns zombies in front of the rogue, with randomness and scaling as levels progress.
		yield return new WaitForSeconds (3 + (level * 1.5f));
		SpawnZombies();
		}
		

}
