/*
 * Each frame moves ShootAt to this object's height and turns this object to face it horizontally.
 */
using System;
using UnityEngine;

[Serializable]
public class Rotate : MonoBehaviour
{
	public GameObject ShootAt;
	public void Update ()
	{
	
		Vector3 target = ShootAt.transform.position;
		target.y = transform.position.y;
		ShootAt.transform.position = target;
		transform.LookAt (ShootAt.transform.position, Vector3.up);
		}
}
