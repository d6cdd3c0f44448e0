/*
 * Checks with xUnit that the woken plug-in rewrites definitions as the game's catalogs receive
 * them: tokens renamed, tiers and tags changed, drops unlocked and a log line written for each.
 * The helpers build definitions whose tokens follow the name, so any change made by the plug-in
 * shows. Parallel runs are off because every test shares the static catalogs, and one test swaps
 * the console.
 */
using System;
using System.IO;
using System.Linq;
using RoR2;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PotentialDownfall.Tests
{
	// The hosts' part: BepInEx creates and wakes the plug-in once, then each test starts the game's catalogs.
	public class CatalogTests
	{
		/// <summary>
		/// Lazy builds the instance on first use, so whichever test touches it first wakes the
		/// plug-in, and later tests reuse that instance without calling Awake again.
		/// </summary>
		private static readonly Lazy<global::PotentialDownfall.PotentialDownfall> plugin = new Lazy<global::PotentialDownfall.PotentialDownfall>(() =>
		{
			global::PotentialDownfall.PotentialDownfall loaded = new global::PotentialDownfall.PotentialDownfall();
			loaded.Awake();
			return loaded;
		});

		private static ItemDef Item(string name, ItemTier tier = ItemTier.Tier1, params ItemTag[] tags)
		{
			// Reading Value is only for its side effect: the plug-in is awake before any test
			// calls Init.
			_ = plugin.Value;
			// Default tokens come from the name, e.g. "Bear" gives "Bear_NAME", "Bear_PICKUP",
			// "Bear_DESC" and "Bear_LORE", so an untouched token is easy to recognise.
			return new ItemDef { name = name, tier = tier, tags = tags, nameToken = name + "_NAME", pickupToken = name + "_PICKUP", descriptionToken = name + "_DESC", loreToken = name + "_LORE" };
		}

		private static EquipmentDef Equipment(string name, bool canDrop = true)
		{
			_ = plugin.Value;
			return new EquipmentDef { name = name, canDrop = canDrop, nameToken = name + "_NAME", pickupToken = name + "_PICKUP", descriptionToken = name + "_DESC", loreToken = name + "_LORE" };
		}

		[Fact]
		public void LoadedPluginHooksBothCatalogsAndLogs()
		{
			ItemDef[] items = { Item("AlienHead") };
			EquipmentDef[] equipment = { Equipment("BFG") };
			StringWriter log = new StringWriter();
			TextWriter console = Console.Out;
			// The stub logger writes to Console.Out, so redirecting it captures the plug-in's log
			// lines; the finally block restores the console even if Init throws.
			Console.SetOut(log);
			try
			{
				ItemCatalog.Init(items);
				EquipmentCatalog.Init(equipment);
			}
			finally
			{
				Console.SetOut(console);
			}
			// Assert.Same requires the very array passed to Init to reach the catalog, with its
			// definitions changed in place.
			Assert.Same(items, ItemCatalog.itemDefs);
			Assert.Same(equipment, EquipmentCatalog.equipmentDefs);
			Assert.Equal("gimmie sum head", items[0].nameToken);
			Assert.Equal("DOOM 2016", equipment[0].nameToken);
			Assert.Contains("[Info   :Potential Downfall] Modifying AlienHead...", log.ToString());
			Assert.Contains("[Info   :Potential Downfall] Modifying BFG...", log.ToString());
		}

		[Fact]
		public void EveryItemIsRenamedAndAnUnknownOneIsLeft()
		{
			// One item for each ItemID name except None, plus "ModdedThing", which is not in that
			// enum and is put last so that SkipLast(1) leaves only the known names.
			ItemDef[] items = Enum.GetNames(typeof(ItemID)).Where(name => name != "None").Append("ModdedThing").Select(name => Item(name)).ToArray();
			ItemCatalog.Init(items);
			foreach (ItemDef item in items.SkipLast(1))
			{
				Assert.NotEqual(item.name + "_NAME", item.nameToken);
				Assert.NotEqual(item.name + "_PICKUP", item.pickupToken);
				Assert.Equal(item.pickupToken, item.descriptionToken);
			}
			ItemDef alienHead = items.Single(item => item.name == "AlienHead");
			Assert.Equal(new[] { "gimmie sum head", "head me or die", "he gave head and die" }, new[] { alienHead.nameToken, alienHead.descriptionToken, alienHead.loreToken });
			// Bear keeps its default lore, so lore is not rewritten for every item, unlike name
			// and pickup.
			Assert.Equal("Bear_LORE", items.Single(item => item.name == "Bear").loreToken);
			ItemDef modded = items.Last();
			Assert.Equal(new[] { "ModdedThing_NAME", "ModdedThing_PICKUP", "ModdedThing_DESC", "ModdedThing_LORE" }, new[] { modded.nameToken, modded.pickupToken, modded.descriptionToken, modded.loreToken });
		}

		[Fact]
		public void ItemsWithoutTierOrWorldUniqueAreUnlocked()
		{
			ItemDef[] items = { Item("ArtifactKey", ItemTier.NoTier, ItemTag.Damage, ItemTag.WorldUnique), Item("Bear", ItemTier.Tier1, ItemTag.WorldUnique, ItemTag.Damage) };
			ItemCatalog.Init(items);
			// The NoTier item becomes Tier3 and the Tier1 item keeps its tier, yet both lose
			// WorldUnique while Damage stays, whichever position it held.
			Assert.Equal(ItemTier.Tier3, items[0].tier);
			Assert.Equal(ItemTier.Tier1, items[1].tier);
			Assert.Equal(new[] { ItemTag.Damage }, items[0].tags);
			Assert.Equal(new[] { ItemTag.Damage }, items[1].tags);
		}

		[Fact]
		public void EveryEquipmentIsRenamedAndAnUnknownOneIsLeft()
		{
			EquipmentDef[] equipment = Enum.GetNames(typeof(EquipmentID)).Where(name => name != "None").Append("ModdedThing").Select(name => Equipment(name)).ToArray();
			EquipmentCatalog.Init(equipment);
			foreach (EquipmentDef equipmentDef in equipment.SkipLast(1))
			{
				Assert.NotEqual(equipmentDef.name + "_NAME", equipmentDef.nameToken);
				Assert.NotEqual(equipmentDef.name + "_PICKUP", equipmentDef.pickupToken);
				Assert.Equal(equipmentDef.pickupToken, equipmentDef.descriptionToken);
				// Unlike items, every known equipment keeps its default lore token.
				Assert.Equal(equipmentDef.name + "_LORE", equipmentDef.loreToken);
			}
			EquipmentDef modded = equipment.Last();
			Assert.Equal(new[] { "ModdedThing_NAME", "ModdedThing_PICKUP", "ModdedThing_DESC", "ModdedThing_LORE" }, new[] { modded.nameToken, modded.pickupToken, modded.descriptionToken, modded.loreToken });
		}

		[Fact]
		public void EquipmentThatCannotDropIsUnlocked()
		{
			EquipmentDef[] equipment = { Equipment("AffixRed", false) };
			EquipmentCatalog.Init(equipment);
			// An equipment created with canDrop false must come out of Init able to drop.
			Assert.True(equipment[0].canDrop);
		}
	}
}
