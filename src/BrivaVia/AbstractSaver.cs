/*
 * Defines the storage contract that concrete savers implement: tagged save and load of single
 * values, lists and dictionaries, a per-tag existence check, and queries about the save as a
 * whole.
 */
using UnityEngine;
using System.Collections.Generic;

namespace BrivaVia
{
	public abstract class AbstractSaver : MonoBehaviour
	{
		public abstract void Save<T>(T item, string tag);
		
		public abstract T Load<T>(string tag);

		public abstract void Save<T>(List<T> item, string tag);

		public abstract List<T> LoadList<T>(string tag);

		public abstract void Save<T, K>(Dictionary<T, K> item, string tag);

		public abstract Dictionary<T, K> LoadDictionary<T, K>(string tag);

		public abstract bool Exists(string tag);

		public abstract bool SaveExists();

		public abstract void DeleteSave();
	}
}
