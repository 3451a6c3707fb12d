/*
 * The player's counters: chests opened (kept through Saver.Game).
 */
using UnityEngine;
using static BrivaVia.Lantelin;

public class PlayerStats : MonoBehaviour
{
	public int ChestsOpened
	{
		get
		{
			return Saver.Game.Exists("Stats.ChestsOpened") ? Saver.Game.Load<int>("Stats.ChestsOpened") : 0;
		}
		set
		{
			Saver.Game.Save(value, "Stats.ChestsOpened");
		}
	}
}
