using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Enemy : MonoBehaviour
{
	public GameObject nemesis;
	public int movespeed = 1;
	public bool follow = false;
	public bool dead = false;
	private GameObject skeleton;
	public GameObject axe;
	// Direct
	public void Awake ()
	{
		// Needs a child named "skeleton"; otherwise Find returns null and this line throws.
		skeleton = transform.Find("skeleton").gameObject;
		follow = false;
		// Once mode lets isPlaying turn false when the stand-up ends, which LateUpdate waits for
		// before following.
		skeleton.animation.wrapMode = WrapMode.Once;
		skeleton.animation.Rewind("stand up2");
		skeleton.animation["stand up2"].speed = 3;
		skeleton.animation.Play("stand up2");
		}
		
	// Enemy Controller
	public void LateUpdate ()
	{
		if (dead == false)
		if (follow)
		{
			// If following, constantly target the rogue
			float enemydistance = Vector3.Distance (transform.position, nemesis.transform.position);
			if (enemydistance < 1)
			{
				skeleton.animation.CrossFade("axes_attack1");
				// The axe is tagged only while within one unit and cleared once the enemy moves
				// away.
				axe.tag = "Axe";
				}
				else
				{
				// Run towards rogue
				if (enemydistance < 5)
				skeleton.animation.CrossFade("walk3-axes");
				else
				skeleton.animation.CrossFade("run");
				transform.LookAt (nemesis.transform.position, Vector3.up);
				// movespeed is an int, so speeds are whole units per second.
				transform.Translate (Vector3.forward * movespeed * Time.deltaTime);
				if (axe.tag == "Axe") axe.tag = "Untagged";
				}
			
			}
		else
		{
			// Wait for initial reveal before setting to follow.
			if (!(skeleton.animation.isPlaying))
			{
			follow = true;
			skeleton.animation.wrapMode = WrapMode.Loop;
			skeleton.animation.Play("run");
			}
			}
		}
		
		public IEnumerator OnCollisionEnter (Collision hit)
		{
		// On collision with bullet
		if (dead == false && hit.collider.tag == "Bullet")
		{
			// Initiate death animation and increase killcounter in Spawn by one.
			dead = true;
			((Spawn)Camera.main.GetComponent("Spawn")).Kill();
			skeleton.animation.Play("death2");
			yield return new WaitForSeconds(1);
			// After one second of death animation the collider becomes a trigger and stops
			// blocking.
			collider.isTrigger = true;
			yield return new WaitForSeconds(0.5f);
			
			// Destroy gameObject half a second later
			Destroy(gameObject);
			}
		}
}
