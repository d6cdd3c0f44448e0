// Stand-in for MonoMod's HookGen endpoint manager: hooks a method through a Harmony prefix that runs the hook chain.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using HarmonyLib;

namespace MonoMod.RuntimeDetour.HookGen
{
	public static class HookEndpointManager
	{
		private static readonly Harmony harmony = new Harmony("MonoMod.RuntimeDetour.HookGen");
		private static readonly Dictionary<MethodBase, List<Delegate>> hooks = new Dictionary<MethodBase, List<Delegate>>();
		[ThreadStatic]
		private static MethodBase passThrough;

		public static void Add<T>(MethodBase method, Delegate hookDelegate) where T : Delegate
		{
			if (!hooks.ContainsKey(method))
			{
				hooks[method] = new List<Delegate>();
				harmony.Patch(method, new HarmonyMethod(typeof(HookEndpointManager).GetMethod(nameof(Prefix), BindingFlags.NonPublic | BindingFlags.Static)));
			}
			hooks[method].Add(hookDelegate);
		}

		public static void Remove<T>(MethodBase method, Delegate hookDelegate) where T : Delegate
		{
			if (hooks.TryGetValue(method, out List<Delegate> list))
			{
				list.Remove(hookDelegate);
			}
		}

		// Runs in place of the hooked method; lets the body run when no hook is left or when an orig calls it.
		private static bool Prefix(MethodBase __originalMethod, object[] __args)
		{
			if (passThrough == __originalMethod)
			{
				passThrough = null;
				return true;
			}
			List<Delegate> list = hooks[__originalMethod];
			if (list.Count == 0)
			{
				return true;
			}
			Run(__originalMethod, list.ToArray(), list.Count - 1, __args);
			return false;
		}

		// Runs hook number index with an orig that runs the hook before it, or the method's own body after the first.
		private static void Run(MethodBase method, Delegate[] chain, int index, object[] args)
		{
			if (index < 0)
			{
				passThrough = method;
				// The method is invoked with a null target and its result is dropped, so this stub
				// suits only static void methods; MonoMod also hooks instance methods and returns
				// their results.
				method.Invoke(null, args);
				return;
			}
			Delegate hook = chain[index];
			Type origType = hook.GetType().GetMethod("Invoke").GetParameters()[0].ParameterType;
			ParameterExpression[] parameters = origType.GetMethod("Invoke").GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
			Action<object[]> next = nextArgs => Run(method, chain, index - 1, nextArgs);
			Expression body = Expression.Invoke(Expression.Constant(next), Expression.NewArrayInit(typeof(object), parameters.Select(p => Expression.Convert(p, typeof(object)))));
			Delegate orig = Expression.Lambda(origType, body, parameters).Compile();
			hook.DynamicInvoke(new object[] { orig }.Concat(args).ToArray());
		}
	}
}
