/*
 * Exposes the game's non-public static ItemCatalog.SetItemDefs and
 * EquipmentCatalog.SetEquipmentDefs methods as C# events. Adding a handler finds the method by
 * reflection and registers it with MonoMod's HookEndpointManager, and removing a handler
 * unregisters it the same way.
 */
using MonoMod.RuntimeDetour.HookGen;
using RoR2;
using System.Reflection;

namespace PotentialDownfall
{
	public static class Events
	{
		public delegate void orig_SetItemDefs(ItemDef[] itemDefs);
		/// <summary>
		/// A hook handler receives the original method as orig plus the array, and the original
		/// body runs only if the handler calls orig.
		/// </summary>
		public delegate void hook_SetItemDefs(orig_SetItemDefs orig, ItemDef[] itemDefs);
		public static event hook_SetItemDefs SetItemDefs
		{
			add { HookEndpointManager.Add<hook_SetItemDefs>(typeof(ItemCatalog).GetMethod("SetItemDefs", BindingFlags.NonPublic | BindingFlags.Static), value); }
			remove { HookEndpointManager.Remove<hook_SetItemDefs>(typeof(ItemCatalog).GetMethod("SetItemDefs", BindingFlags.NonPublic | BindingFlags.Static), value); }
		}

		public delegate void orig_SetEquipmentDefs(EquipmentDef[] equipmentDefs);
		public delegate void hook_SetEquipmentDefs(orig_SetEquipmentDefs orig, EquipmentDef[] equipmentDefs);
		public static event hook_SetEquipmentDefs SetEquipmentDefs
		{
			add { HookEndpointManager.Add<hook_SetEquipmentDefs>(typeof(EquipmentCatalog).GetMethod("SetEquipmentDefs", BindingFlags.NonPublic | BindingFlags.Static), value); }
			remove { HookEndpointManager.Remove<hook_SetEquipmentDefs>(typeof(EquipmentCatalog).GetMethod("SetEquipmentDefs", BindingFlags.NonPublic | BindingFlags.Static), value); }
		}
	}
}
