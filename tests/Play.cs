using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The tests share the engine's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the program as the start does, with a PlayerPrefs file of its own, and drives it
// with the start's commands.
public abstract class Play
{
	protected readonly StringWriter output = new StringWriter();

	protected Play()
	{
		foreach (var g in Engine.objects.ToArray())
			UnityEngine.Object.Destroy(g);
		Engine.quit = false;
		StartApp.StartAppWrapper.adLoaded = StartApp.StartAppWrapper.bannerShown = false;
		CNAbstractController.horizontal = CNAbstractController.vertical = 0;
		AdNetworkControl.DefaultAdNetwork = AdNetworkControl.AdNetwork.Startapp;
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
		Console.SetOut(output);
	}

	protected static void Do(params string[] commands)
	{
		foreach (var command in commands)
			Program.Command(command);
	}

	protected static bool Active(string name) => GameObject.Find(name) != null;

	protected static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

	protected static void Unlock(int levels) =>
		PlayerPrefs.SetString("levelControl", string.Join(",", Enumerable.Repeat(0, levels).Concat(Enumerable.Repeat(-1, 30 - levels))));

	// The suspect does not move by itself: a test moves it to this many metres ahead of the helicopter.
	protected static void SuspectAt(float metres)
	{
		var heli = GameObject.Find("helicopter").transform.position;
		GameObject.Find("suspect").transform.position = new Vector3(heli.x, 0, heli.z + metres);
	}

	protected static int Stars => Get<FinishPageActive>("game").starCount;
}
