/*
 * Holds replacement text for one equipment definition; the plugin's hook copies name, description
 * and lore into the def's tokens whenever they are not null.
 */
using UnityEngine;

namespace PotentialDownfall
{
	public class RemappedEquipmentDef
	{
		public string name;
		public string description;
		public string lore;
		public Sprite pickupIconSprite;

		/// <summary>
		/// Fields a constructor leaves unset stay null, and the hook treats null as "keep the
		/// game's value".
		/// </summary>
		public RemappedEquipmentDef()
		{
		}

		public RemappedEquipmentDef(string name)
		{
			this.name = name;
		}

		public RemappedEquipmentDef(string name, string description)
		{
			this.name = name;
			this.description = description;
		}

		public RemappedEquipmentDef(string name, string description, string lore)
		{
			this.name = name;
			this.description = description;
			this.lore = lore;
		}

		public RemappedEquipmentDef(string name, string description, string lore, string t)
		{
			this.name = name;
			this.description = description;
			this.lore = lore;
		}
	}
}
