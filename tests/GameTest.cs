using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a new run from the Menu, through the example's host.
/// </summary>
public abstract class GameTest
{
	protected const string Product = "Billing purchaseProduct com.daldalor.beachicecreamdelivery.";

	protected GameTest()
	{
		Host.Start();
	}

	protected static int Logged(string text)
	{
		return Engine.log.FindAll(line => line.Contains(text)).Count;
	}

	protected static GameObject Named(string name)
	{
		return Engine.objects.Find(o => o.name == name);
	}

	protected static GameManager Manager
	{
		get { return Named("Player").GetComponent<GameManager>(); }
	}

	/// <summary>
	/// Loads the level, reaches its target, and waits for the result screen's buttons.
	/// </summary>
	protected static void Complete(int level)
	{
		Host.Load("Level" + level);
		Host.Set("Player", "SalesFinihed", "3");
		Host.Wait(3.2f);
	}
}
