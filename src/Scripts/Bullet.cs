using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Bullet : MonoBehaviour
{
	public float movespeed;
	private bool flying = true;
	public bool hit = false;
	
	public void Update ()
	{
		// Make the bullets forwards and upwards, facing where they 'aim'.
		if (flying)
		transform.Translate(0,0,movespeed/100);
		}
	
	public IEnumerator OnCollisionEnter ()
	{
		// The hit flag makes later collisions during the one second wait do nothing, so the
		// effects start once.
		if (hit == false)
		{
			// Remove the hit trigger and play explosion effects.
			collider.GetComponent<SphereCollider>().isTrigger = true;
			flying = false;
			gameObject.particleEmitter.emit = true;
			hit = true;
			// Hidden rather than destroyed so the particles can still play.
			renderer.enabled = false;
			
			// Wait for a short time and destroy bullet.
			yield return new WaitForSeconds (1);
			Destroy(gameObject);
			}
	}
	

}
