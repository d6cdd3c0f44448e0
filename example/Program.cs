// Example that plays the hosts' part: loads the plug-in as BepInEx does, then fills the catalogs from a definitions file as the game does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RoR2;

// Awake runs before any catalog is filled, so the Init calls below already see whatever it has set
// up.
new PotentialDownfall.PotentialDownfall().Awake();

List<ItemDef> items = new List<ItemDef>();
List<EquipmentDef> equipment = new List<EquipmentDef>();
// Each line of the file named by the first argument is one definition: blank lines are skipped, a
// first word of "item" gives name, tier and tags, and any other first word gives equipment with
// name and canDrop.
foreach (string line in File.ReadAllLines(args[0]))
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0)
	{
		continue;
	}
	if (words[0] == "item")
	{
		// For example, "item AlienHead Tier3 Damage" gives tier Tier3 and tags [Damage]; names
		// must match the enum members, or Enum.Parse throws.
		items.Add(new ItemDef { name = words[1], tier = Enum.Parse<ItemTier>(words[2]), tags = words.Skip(3).Select(Enum.Parse<ItemTag>).ToArray() });
	}
	else
	{
		equipment.Add(new EquipmentDef { name = words[1], canDrop = bool.Parse(words[2]) });
	}
}
ItemCatalog.Init(items.ToArray());
EquipmentCatalog.Init(equipment.ToArray());

// Definitions read from the file start with null tokens, so any token printed here was set while
// the catalogs were initialised.
foreach (ItemDef itemDef in ItemCatalog.itemDefs)
{
	Console.WriteLine($"item {itemDef.name} {itemDef.tier} {string.Join(",", itemDef.tags)} name={itemDef.nameToken} pickup={itemDef.pickupToken} description={itemDef.descriptionToken} lore={itemDef.loreToken}");
}
foreach (EquipmentDef equipmentDef in EquipmentCatalog.equipmentDefs)
{
	Console.WriteLine($"equipment {equipmentDef.name} canDrop={equipmentDef.canDrop} name={equipmentDef.nameToken} pickup={equipmentDef.pickupToken} description={equipmentDef.descriptionToken} lore={equipmentDef.loreToken}");
}
