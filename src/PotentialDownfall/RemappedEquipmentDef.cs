using UnityEngine;

namespace PotentialDownfall
{
	public class RemappedEquipmentDef
	{
		public string name;
		public string description;
		public string lore;
		public Sprite pickupIconSprite;

		public RemappedEquipmentDef()
		{
		}

		public RemappedEquipmentDef(string n)
		{
			name = n;
		}

		public RemappedEquipmentDef(string n, string d)
		{
			name = n;
			description = d;
		}

		public RemappedEquipmentDef(string n, string d, string l)
		{
			name = n;
			description = d;
			lore = l;
		}

		public RemappedEquipmentDef(string n, string d, string l, string t)
		{
			name = n;
			description = d;
			lore = l;
		}
	}
}
