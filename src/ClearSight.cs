/*
 * Each frame, casts a ray from this object to the player and calls BeTransparent on every renderer
 * it hits, adding AutoTransparent to that object on first contact.
 */
using UnityEngine;

public class ClearSight : MonoBehaviour {
   
	public Transform player;
	float DistanceToPlayer = 5;
	// Update is called once per frame
	void Update () {
		DistanceToPlayer = Vector3.Distance( player.position,transform.position);
		RaycastHit[] hits = Physics.RaycastAll(transform.position, player.position - transform.position,DistanceToPlayer);
		for (int i = 0; i < hits.Length; i++) 
		{
			Renderer R = hits[i].collider.renderer;
			if(R == null)
			{
				continue;
			}
			
			AutoTransparent AT = R.GetComponent<AutoTransparent>();
			if(AT == null)
			{
				AT = R.gameObject.AddComponent<AutoTransparent>();
			}
			AT.BeTransparent();
			
		}
		
	}
}
