using System;
using UnityEngine;

[Serializable]
public class Sinc : MonoBehaviour
{
	public GameObject @object;
	public void OnGUI ()
	{
		RaycastHit hit = new RaycastHit();
		
		// Construct a ray from camera
		Ray ray = Camera.main.ScreenPointToRay(new Vector3(Event.current.mousePosition.x, Screen.height - Event.current.mousePosition.y)); 
		
		// If the ray hits something
		if (Physics.Raycast(ray, out hit, 100)) 
		{
			// Move object to that location
			@object.transform.position = hit.point;
			}
		}
	}
