/*
 * Holds replacement text for one item definition; the SetItemDefs hook copies each non-null field
 * into the matching ItemDef tokens.
 */
using UnityEngine;

namespace PotentialDownfall
{
	public class RemappedItemDef
	{
		public string name;
		public string description;
		public string lore;
		public Sprite pickupIconSprite;
		
		/// <summary>
		/// Fields a constructor does not set stay null, and the hook leaves those tokens unchanged.
		/// </summary>
		public RemappedItemDef()
		{
		}

		public RemappedItemDef(string name)
		{
			this.name = name;
		}

		public RemappedItemDef(string name, string description)
		{
			this.name = name;
			this.description = description;
		}

		public RemappedItemDef(string name, string description, string lore)
		{
			this.name = name;
			this.description = description;
			this.lore = lore;
		}

		public RemappedItemDef(string name, string description, string lore, string t)
		{
			this.name = name;
			this.description = description;
			this.lore = lore;
		}
	}
}
