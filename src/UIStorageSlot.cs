using UnityEngine;

/// <summary>
/// Inventory storage slot.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	public UIItemStorage storage;
	public int slot = 0;

	/// <summary>
	/// Item contained in the slot.
	/// </summary>

	protected override InvGameItem observedItem
	{
		// Without storage the slot reads as empty.
		get { return (storage != null) ? storage.GetItem(slot) : null; }
	}

	/// <summary>
	/// Get the item that would be returned if Replace() was called.
	/// </summary>

	protected override InvGameItem Replace (InvGameItem item)
	{
		// Without storage the item comes back unchanged, so the drop has no effect.
		return (storage != null) ? storage.Replace(slot, item) : item;
	}
}
