using UnityEngine;

public class AutoTransparent : MonoBehaviour
{
	public float alpha = 0.3f;
	private Color oldColor;
	private bool transparent;
	private bool hit;

	/// <summary>
	/// Called by ClearSight each frame this object stands between the camera and the player.
	/// </summary>
	public void BeTransparent ()
	{
		if(!transparent)
		{
			oldColor = renderer.material.color;
			renderer.material.color = new Color(oldColor.r, oldColor.g, oldColor.b, alpha);
			transparent = true;
		}
		hit = true;
	}

	// Not hit since the last frame: the kept colour comes back.
	void LateUpdate ()
	{
		if(transparent && !hit)
		{
			renderer.material.color = oldColor;
			transparent = false;
		}
		hit = false;
	}
}
