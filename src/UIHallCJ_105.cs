/*
 * Adapts the hall prize panel: the ray effect is hidden at start and on rotation end, and shown
 * when it opens. The roll sound, dragging and the PlayStart behaviour are switched off.
 */
using UnityEngine;

public class UIHallCJ_105 : UIHallCJ
{
	public Transform RayEffect;
	public UILabel LblTitle;

	protected override void OnStart()
	{
		base.OnStart();
		UpdateRayEffect (false);

		IsPlayRollSound = false;
	}

	/// <summary>
	/// Left empty so dragging does nothing.
	/// </summary>
	protected override void OnOpenDrag(GameObject go, Vector2 delta)
	{
	}

	protected override void PlayStart()
	{
		// Only cancels pending invokes of PlayStart and does nothing else.
		if (IsInvoking("PlayStart"))
		{
			CancelInvoke("PlayStart");
		}
	}

	protected override void OnCjOpen()
	{
		base.OnCjOpen();
		UpdateRayEffect (true);
	}

	protected override void PanRotationEnd()
	{
		base.PanRotationEnd();
		UpdateRayEffect (false);
	}

	private void UpdateRayEffect(bool isActive)
	{
		if (RayEffect)
		{
			RayEffect.gameObject.SetActive(isActive);
		}
	}

	public override void OnLanguageChanged()
	{
		base.OnLanguageChanged();
		if (LblTitle)
		{
			// Refreshes the title text whenever the language changes.
			LblTitle.text = TextManager.GetTextByKey("HallCJTitle");
		}
	}
}
