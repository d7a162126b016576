using System;
using UnityEngine;

[Serializable]
public class Shoot : MonoBehaviour
{
	public GameObject Bullet;
	public int ReloadTime = 20;
	private int counter = 0;
	public GameObject ShootAt;
	private GameObject gun;
	// Direct
	public void Start ()
	{
		// Find and animate gun
		gun = GameObject.Find("JackA");
		gun.animation.CrossFade("shoot", 0.2f);
		}
		
	// Shooting Gun
	public void Update ()
	{
		// Shots fire on release, so with the example's input that is the frame after the press.
		if (Input.GetButtonUp("Fire1"))
		{
			// Hack to prevent camera rotation on X axis
			Vector3 target = ShootAt.transform.position;
			target.y = transform.position.y;
			ShootAt.transform.position = target;
			transform.LookAt (ShootAt.transform.position, Vector3.up);
			// If counter is reached (allows reloading time)
			if (counter > ReloadTime)
			{
				// Generate bullet, play shooting animation
				Instantiate (this.Bullet, transform.position + transform.forward, transform.rotation);
				gun.animation.Play("shoot");
				counter = 0;
				}
			// Reset camera rotation
			transform.rotation = Quaternion.identity;
			}
		++counter;
		}
}
