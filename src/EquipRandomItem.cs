using UnityEngine;

/// <summary>
/// Example script -- equips a random item on OnClick.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		// You can use your own functions to instantiate items, however the provided InvEquipment.Equip
		// function can simplify this process by handling all of the item replacement and stat update logic:
		// E.g.: equipment.Equip( new InvItem(itemIndex, InvItem.Quality.Exotic) );
		// See other scripts in this folder for sample usage.

		if (equipment == null) return;

		// Example: equip a random item
		InvDatabase database = InvDatabase.list[0];
		var items = database.items;

		// An empty database stops here. Random.Range(0, 0) would give 0, and items[0] would throw.
		if (items.Count == 0) return;

		// Integer Random.Range excludes items.Count, so the index is always valid.
		int randomItem = Random.Range(0, items.Count);
		InvBaseItem baseItem = items[randomItem];
		int count = (int)InvGameItem.Quality.Count;

		// The list position randomItem is passed as the item's ID.
		InvGameItem item = new InvGameItem(randomItem, baseItem);
		item.quality = (InvGameItem.Quality)Random.Range(0, count);
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
		equipment.Equip(item);
	}
}
