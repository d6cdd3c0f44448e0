using UnityEngine;

namespace PotentialDownfall
{
	public class RemappedItemDef
	{
		public string name;
		public string description;
		public string lore;
		public Sprite pickupIconSprite;
		
		public RemappedItemDef()
		{
		}

		public RemappedItemDef(string n)
		{
			name = n;
		}

		public RemappedItemDef(string n, string d)
		{
			name = n;
			description = d;
		}

		public RemappedItemDef(string n, string d, string l)
		{
			name = n;
			description = d;
			lore = l;
		}

		public RemappedItemDef(string n, string d, string l, string t)
		{
			name = n;
			description = d;
			lore = l;
		}
	}
}
