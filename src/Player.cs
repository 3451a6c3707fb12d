/*
 * Keeps one Player object alive across scene loads and hands out its adventure, avatar, quests,
 * cards, profile and stats components through static getters. The first getter call finds the
 * Player in the scene and caches it, and OnDestroy clears that cache so the next call searches
 * again. Every getter gives null when no Player can be found.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
	public AdventureAvatar adventureAvatar;
	public Adventure adventure;
	public Quests quests;
	public Cards cards;
	public Profile profile;
	public PlayerStats stats;

	private static Player instance = null;

	private static Player Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<Player>();
			}
			return instance;
		}
	}

	private void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	private void OnDestroy()
	{
		instance = null;
	}

	#region instances
	public static AdventureAvatar AdventureAvatar
	{
		get
		{
			if (Instance == null)
				return null;

			return Instance.adventureAvatar;
		}
	}

	public static Adventure Adventure
	{
		get
		{
			if (Instance == null)
				return null;

			return Instance.adventure;
		}
	}

	public static Quests Quests
	{
		get
		{
			if (Instance == null)
				return null;

			return Instance.quests;
		}
	}

	public static Cards Cards
	{
		get
		{
			if (Instance == null)
				return null;

			return Instance.cards;
		}
	}

	public static Profile Profile
	{
		get
		{
			if (Instance == null)
				return null;

			return Instance.profile;
		}
	}

	public static PlayerStats Stats
	{
		get
		{
			if (Instance == null)
				return null;

			return Instance.stats;
		}
	}
	#endregion
}
