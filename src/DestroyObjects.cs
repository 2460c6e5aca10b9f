/*
 * Destroys any object entering this trigger, except those tagged Projectile.
 */
using UnityEngine;

public class DestroyObjects : MonoBehaviour {
	
	void OnTriggerEnter(Collider other)
	{
		if(!other.tag.Equals("Projectile"))
			Destroy(other.gameObject);
	}
	
}
