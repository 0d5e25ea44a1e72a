/*
 * Caches the login screen's light particle system after the base setup, and lifts its render queue
 * each time the panel is shown.
 */
using UnityEngine;

public class Login_106 : Login
{
	protected ParticleSystem ParticleSystem;

	protected override void InitUI()
    {

        base.InitUI();

		if (ParticleSystem == null)
		{
			Transform temp = mTran.FindChild("Content/LoginType/Particle_Light");
			if (temp != null)
			{
				ParticleSystem = temp.GetComponent<ParticleSystem>();
			}
		}
    }

	public override void ShowPanel(System.Action action = null)
	{
		base.ShowPanel(action);

		if (ParticleSystem != null)
		{
            // Set on every show relative to the panel's RenderQ, e.g. a RenderQ of 1000 gives
            // 3000.
            ParticleSystem.renderer.material.renderQueue = RenderQ + 2000;
		}
	}
}
