using UnityEngine;

/// <summary>
/// Just as an example: gives the player a bunch of equipment when they enter the game.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	/// <summary>
	/// List of item IDs that the player owns. See the InvDatabase for the full list.
	/// There is a demo database provided in InvDatabase_Demo.prefab. You can create
	/// your own by right-clicking in the Project View and choosing "Create > Game Data > Item Database".
	/// </summary>

	public int[] itemIDs;

	void Start ()
	{
		// Runs once at start. The component removes itself afterwards, even when itemIDs is empty.
		if (itemIDs != null && itemIDs.Length > 0)
		{
			// Adds InvEquipment when the object has none, so listed items always have somewhere to
			// go.
			InvEquipment eq = GetComponent<InvEquipment>();
			// InvEquipment component may or may not be used. The player could instead be storing
			// all of their items in a UIItemStorage class instead, such as is the case with RPGs.

			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();
			// Quality.Count is the number of qualities. Integer Random.Range excludes its upper
			// bound, so the chosen quality is always below Count.
			int count = (int)InvGameItem.Quality.Count;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				// Unknown IDs are logged and skipped; the remaining items are still equipped.
				InvBaseItem baseItem = InvDatabase.FindByID(id);

				if (baseItem != null)
				{
					InvGameItem item = new InvGameItem(id, baseItem);
					item.quality = (InvGameItem.Quality)Random.Range(0, count);
					item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
					eq.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}

		// Get rid of self -- this was meant for demonstration purposes only
		Destroy(this);
	}
}
