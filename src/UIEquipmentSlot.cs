using UnityEngine;

/// <summary>
/// Equipment item slot.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	/// <summary>
	/// Item contained in the slot.
	/// </summary>

	protected override InvGameItem observedItem
	{
		// Without equipment the slot reads as empty.
		get { return (equipment != null) ? equipment.GetItem(slot) : null; }
	}

	/// <summary>
	/// Get the item that would be returned if Replace() was called.
	/// </summary>

	protected override InvGameItem Replace (InvGameItem item)
	{
		// Without equipment the offered item comes back unchanged, so nothing is taken in.
		return (equipment != null) ? equipment.Replace(slot, item) : item;
	}
}
