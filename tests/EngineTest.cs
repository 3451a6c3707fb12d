using System;
using System.IO;
using UnityStandIn;
using Xunit;

// The engine stand-in is one global state: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty engine, with a PlayerPrefs file of its own and the game's clocks
// (static, so they outlive the engine's reset) running at normal speed.
public abstract class EngineTest : IDisposable
{
	protected readonly string prefsPath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json");

	protected EngineTest()
	{
		Host.Reset();
		Host.SetPlayerPrefsPath(prefsPath);
		foreach (Services.Clock clock in new[] { Services.GameTime, Services.BattleTime })
		{
			clock.Pause = false;
			clock.Speed = 1f;
		}
	}

	public virtual void Dispose()
	{
		Host.Reset();
		File.Delete(prefsPath);
	}
}
