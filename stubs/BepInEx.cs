// Stand-in for BepInEx, the plug-in loader: only the attributes, base class and logger that the plug-in uses.
using System;
using System.Reflection;
using BepInEx.Logging;
using UnityEngine;

namespace BepInEx
{
	[AttributeUsage(AttributeTargets.Class)]
	public class BepInPlugin : Attribute
	{
		public string GUID { get; }
		public string Name { get; }
		public string Version { get; }

		public BepInPlugin(string GUID, string Name, string Version)
		{
			this.GUID = GUID;
			this.Name = Name;
			this.Version = Version;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class BepInDependency : Attribute
	{
		public string DependencyGUID { get; }

		public BepInDependency(string DependencyGUID)
		{
			this.DependencyGUID = DependencyGUID;
		}
	}

	public abstract class BaseUnityPlugin : MonoBehaviour
	{
		protected ManualLogSource Logger { get; }

		protected BaseUnityPlugin()
		{
			Logger = new ManualLogSource(GetType().GetCustomAttribute<BepInPlugin>().Name);
		}
	}
}

namespace BepInEx.Logging
{
	public class ManualLogSource
	{
		public string SourceName { get; }

		public ManualLogSource(string sourceName)
		{
			SourceName = sourceName;
		}

		public void LogInfo(object data)
		{
			// This writes straight to the console; BepInEx's own source raises a log event for its
			// registered listeners.
			Console.WriteLine($"[Info   :{SourceName}] {data}");
		}
	}
}
