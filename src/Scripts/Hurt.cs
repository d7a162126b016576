using System;
using UnityEngine;

[Serializable]
public class Hurt : MonoBehaviour
{
	// On collision with an attacking axe, take one from the health in Spawn.
	public void OnCollisionEnter (Collision hit)
	{
		// Only colliders tagged "Axe" hurt, and the main camera must carry Spawn.
		if (hit.collider.tag == "Axe")
		--((Spawn)Camera.main.GetComponent("Spawn")).health;
		}
}
