using UnityEngine;

public class RenderQueueSet : MonoBehaviour
{

    private bool RunOnlyOnce;

    public int renderQueue = 3000;
	// Use this for initialization
	void Start ()
	{
	    
	}
	
	// Update is called once per frame
	void Update () {
	    // Applies only once, after the renderer and material exist; later changes to renderQueue
	    // are ignored.
	    if (!RunOnlyOnce && renderer != null && renderer.material != null)
	    {
            RunOnlyOnce = true;
	        // Reading .material creates a per-renderer material instance.
	        renderer.material.renderQueue = renderQueue;
	    }
	}
}
