/*
 * Sets the renderer's shared material render queue, in the editor as well. With runOnlyOnce set,
 * it disables itself after its first play-mode update.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SZUIRenderQueue : MonoBehaviour 
{
	public bool runOnlyOnce = false;
	public int renderQueue = 3000;
	
	void Start () 
	{
		Update();
	}

	void Update () 
	{
		if (renderer != null && renderer.sharedMaterial != null)
			renderer.sharedMaterial.renderQueue = renderQueue;

		if (runOnlyOnce && Application.isPlaying)
			enabled = false;
	}
}
