// Replaces NGUI's inventory example classes (InvBaseItem, InvGameItem, InvDatabase, InvEquipment, UIItemStorage, UIItemSlot) that the project's EquipItems, EquipRandomItem, UIEquipmentSlot and UIStorageSlot build on.
using System.Collections.Generic;
using UnityEngine;

/// <summary>An item kind of a database.</summary>
[System.Serializable]
public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Body, Shoulders, Bracers, Boots, Trinket }

	public int id;
	public string name;
	public Slot slot = Slot.None;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
}

/// <summary>One item a player holds: a kind with a quality and a level.</summary>
[System.Serializable]
public class InvGameItem
{
	public enum Quality { Broken, Damaged, Common, Fine, Superior, Epic, Legendary, Count }

	public Quality quality = Quality.Common;
	public int itemLevel = 1;

	public int id;

	InvBaseItem mBaseItem;

	public InvGameItem (int id, InvBaseItem bi)
	{
		this.id = id;
		mBaseItem = bi;
	}

	public InvBaseItem baseItem { get { return mBaseItem; } }
}

/// <summary>A list of item kinds; the enabled databases are in list.</summary>
public class InvDatabase : MonoBehaviour
{
	public static List<InvDatabase> list = new List<InvDatabase>();

	public List<InvBaseItem> items = new List<InvBaseItem>();

	void OnEnable () { if (!list.Contains(this)) list.Add(this); }

	void OnDisable () { list.Remove(this); }

	public static InvBaseItem FindByID (int id)
	{
		for (int i = 0; i < list.Count; ++i)
		{
			List<InvBaseItem> items = list[i].items;
			for (int j = 0; j < items.Count; ++j)
				if (items[j] != null && items[j].id == id) return items[j];
		}
		return null;
	}
}

/// <summary>The items a character wears, one per slot.</summary>
public class InvEquipment : MonoBehaviour
{
	Dictionary<InvBaseItem.Slot, InvGameItem> mItems = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	/// <summary>Puts the item in the slot and returns the one it replaces.</summary>
	public InvGameItem Replace (InvBaseItem.Slot slot, InvGameItem item)
	{
		if (slot == InvBaseItem.Slot.None) return item;
		InvGameItem prev = GetItem(slot);
		if (item != null) mItems[slot] = item;
		else mItems.Remove(slot);
		return prev;
	}

	/// <summary>Wears the item in the slot of its kind; returns what was there (or the item itself if it cannot be worn).</summary>
	public InvGameItem Equip (InvGameItem item)
	{
		if (item == null || item.baseItem == null) return item;
		return Replace(item.baseItem.slot, item);
	}

	public InvGameItem GetItem (InvBaseItem.Slot slot)
	{
		InvGameItem item;
		return mItems.TryGetValue(slot, out item) ? item : null;
	}
}

/// <summary>A bag of numbered item places.</summary>
public class UIItemStorage : MonoBehaviour
{
	public int maxItemCount = 8;

	List<InvGameItem> mItems = new List<InvGameItem>();

	public InvGameItem GetItem (int slot)
	{
		return (slot >= 0 && slot < mItems.Count) ? mItems[slot] : null;
	}

	/// <summary>Puts the item in the place and returns the one it replaces (the item itself when the place does not exist).</summary>
	public InvGameItem Replace (int slot, InvGameItem item)
	{
		if (slot < 0 || slot >= maxItemCount) return item;
		while (mItems.Count <= slot) mItems.Add(null);
		InvGameItem prev = mItems[slot];
		mItems[slot] = item;
		return prev;
	}
}

/// <summary>A UI slot showing one item of an equipment or a storage.</summary>
public abstract class UIItemSlot : MonoBehaviour
{
	protected abstract InvGameItem observedItem { get; }

	protected abstract InvGameItem Replace (InvGameItem item);
}
