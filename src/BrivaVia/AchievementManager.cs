/*
 * Holds the scene's achievement components in one array assigned in the inspector.
 */
using UnityEngine;
using BrivaVia;
using CodeStage.AntiCheat.ObscuredTypes;

namespace BrivaVia
{
	public class AchievementManager : MonoBehaviour 
	{
		public AbstractAchievement[] Achievements;
	}
}
