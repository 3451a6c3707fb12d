// Stand-in for Apex Utility AI: Apex.AI.IAIContext, and AIManager.ExecuteAI(Guid, IAIContext), which runs the
// AI registered under that id. The game's own AI classes register themselves with AIManager.Register.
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
