/*
 * Base for achievements: subclasses supply the tier count, progress, completion, display texts,
 * icon and the currency and amount they reward, while the current tier can be set from outside.
 */
using UnityEngine;

namespace BrivaVia
{
	public abstract class AbstractAchievement : MonoBehaviour
	{
		public int CurrentTier { get; set; }

		public abstract int MaxTier { get; }
		public abstract bool HasProgress { get; }
		public abstract float CurrentProgress { get; }
		public abstract float MaxProgress { get; }
		public abstract bool Completed { get; }
		public abstract string Name { get; }
		public abstract string Description { get; }
		public abstract Sprite Icon { get; }
		public abstract Currency RewardCurrency { get; }
		public abstract int RewardAmount { get; }
	}
}
