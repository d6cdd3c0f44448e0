/*
 * Checks that handlers added to Events.SetItemDefs and Events.SetEquipmentDefs run when the
 * matching catalog is initialised, get an orig that stores the array in the catalog, and stop
 * running once removed.
 */
using RoR2;
using Xunit;

namespace PotentialDownfall.Tests
{
	public class EventsTests
	{
		[Fact]
		public void HooksOnEitherCatalogRunUntilRemoved()
		{
			int runs = 0;
			ItemDef[] seenItems = null;
			EquipmentDef[] seenEquipment = null;
			Events.hook_SetItemDefs itemHook = (orig, itemDefs) =>
			{
				runs++;
				// Calling orig lets the catalog's own setter run, so ItemCatalog.itemDefs already
				// holds the array when it is read on the next line.
				orig(itemDefs);
				seenItems = ItemCatalog.itemDefs;
			};
			Events.hook_SetEquipmentDefs equipmentHook = (orig, equipmentDefs) =>
			{
				runs++;
				orig(equipmentDefs);
				seenEquipment = EquipmentCatalog.equipmentDefs;
			};
			Events.SetItemDefs += itemHook;
			Events.SetEquipmentDefs += equipmentHook;
			ItemDef[] items = { new ItemDef { name = "First" } };
			EquipmentDef[] equipment = { new EquipmentDef { name = "First" } };
			ItemCatalog.Init(items);
			EquipmentCatalog.Init(equipment);
			Events.SetItemDefs -= itemHook;
			Events.SetEquipmentDefs -= equipmentHook;
			ItemCatalog.Init(new ItemDef[0]);
			EquipmentCatalog.Init(new EquipmentDef[0]);
			// The count is two: one run per catalog during the first pair of Init calls, and none
			// after the handlers are removed.
			Assert.Equal(2, runs);
			Assert.Same(items, seenItems);
			Assert.Same(equipment, seenEquipment);
		}
	}
}
