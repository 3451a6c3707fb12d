/*
 * What the player has bought for good: the chest booster (kept through Saver.Game).
 */
using UnityEngine;
using static BrivaVia.Lantelin;

public class Profile : MonoBehaviour
{
	public bool ChestBoosterBought
	{
		get
		{
			return Saver.Game.Exists("Profile.ChestBoosterBought") && Saver.Game.Load<bool>("Profile.ChestBoosterBought");
		}
		set
		{
			Saver.Game.Save(value, "Profile.ChestBoosterBought");
		}
	}
}
