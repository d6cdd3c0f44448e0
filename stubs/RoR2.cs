// Stand-in for the game Risk of Rain 2: the item and equipment definitions and the two catalogs that the plug-in hooks.
using System.Runtime.CompilerServices;

namespace RoR2
{
	public enum ItemTier
	{
		Tier1,
		Tier3,
		NoTier,
	}

	public enum ItemTag
	{
		Damage,
		WorldUnique,
	}

	public class ItemDef
	{
		public string name;
		public ItemTier tier;
		public ItemTag[] tags = new ItemTag[0];
		public string nameToken;
		public string pickupToken;
		public string descriptionToken;
		public string loreToken;
	}

	public class EquipmentDef
	{
		public string name;
		public bool canDrop;
		public string nameToken;
		public string pickupToken;
		public string descriptionToken;
		public string loreToken;
	}

	public static class ItemCatalog
	{
		public static ItemDef[] itemDefs { get; private set; } = new ItemDef[0];

		public static void Init(ItemDef[] newItemDefs)
		{
			SetItemDefs(newItemDefs);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void SetItemDefs(ItemDef[] newItemDefs)
		{
			// This only stores the array; the game's own setter also gives each definition its
			// index.
			itemDefs = newItemDefs;
		}
	}

	public static class EquipmentCatalog
	{
		public static EquipmentDef[] equipmentDefs { get; private set; } = new EquipmentDef[0];

		public static void Init(EquipmentDef[] newEquipmentDefs)
		{
			SetEquipmentDefs(newEquipmentDefs);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void SetEquipmentDefs(EquipmentDef[] newEquipmentDefs)
		{
			equipmentDefs = newEquipmentDefs;
		}
	}
}
