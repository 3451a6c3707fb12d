// Stand-in for Apex Utility AI: Apex.AI.IAIContext, and AIManager.ExecuteAI(Guid, IAIContext), which runs the
// AI registered under that id. AIManager.Register is the host's side, standing for the editor's AI assets: the
// example registers the game's two AIs under AINameMap's ids.
using System;
using System.Collections.Generic;

namespace Apex.AI
{
	public interface IAIContext
	{
	}

	public static class AIManager
	{
		private static Dictionary<Guid, Action<IAIContext>> ais = new Dictionary<Guid, Action<IAIContext>>();

		public static void Register(Guid id, Action<IAIContext> ai)
		{
			ais[id] = ai;
		}

		public static void ExecuteAI(Guid id, IAIContext context)
		{
			ais[id](context);
		}
	}
}
