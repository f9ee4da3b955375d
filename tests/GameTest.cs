using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as the game does on a fresh start: an empty world, no saved state, the
/// plugins' stand-ins reset and the game's static fields back to their first values.
/// </summary>
public abstract class GameTest : IDisposable
{
	static readonly List<(FieldInfo field, object value)> statics = typeof(PlayerManager).Assembly.GetTypes()
		.Where(t => !t.ContainsGenericParameters)
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
		.Where(f => !f.IsLiteral && !f.IsInitOnly)
		.Select(f => (f, f.GetValue(null)))
		.ToList();

	protected GameTest(string level = "Endless")
	{
		World.Reset(level);
		foreach ((FieldInfo field, object value) in statics)
			field.SetValue(null, value is IList list && !(value is Array) ? Activator.CreateInstance(value.GetType(), list) : value);
		AdColony.Reset();
		Upsight.Reset();
		Facebook.Reset();
		FacebookCombo.Reset();
		FacebookManager.Reset();
		GoogleIAB.Reset();
		GoogleIABManager.Reset();
		PlayGameServices.Reset();
		GPGManager.Reset();
		MATBinding.Reset();
		Swrve.Reset();
	}

	/// <summary>A script's exception, which the engine only logs, fails the test.</summary>
	public void Dispose()
	{
		Assert.Empty(World.Errors);
	}

	protected static List<string> SentEvents()
	{
		return Swrve.sentEvents.Select(e => e.Key).ToList();
	}

	/// <summary>A new active object with one component; its Awake has run.</summary>
	protected static T Make<T>(string name = null) where T : Component
	{
		return new GameObject(name ?? typeof(T).Name).AddComponent<T>();
	}
}
