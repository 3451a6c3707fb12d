/*
 * Picks items at random in proportion to their weights. The public methods add or replace weights
 * and only mark the cache dirty. After any change, Next rebuilds the running totals once, then
 * samples a point along them and returns the first item whose running total reaches it.
 */
using UnityEngine;
using System.Collections.Generic;

namespace BrivaVia
{
	public class ItemWeight<T>
	{
		public T item;
		public float weight;
		
		public static ItemWeight<T> FromItemWeight(T item, float weight)
		{
			return new ItemWeight<T>() {item = item, weight = weight};
		}
	}
	
	public class WeightedRandom<T>
	{
		private List<ItemWeight<T>> weights = new List<ItemWeight<T>>();

		public void SetWeights(List<ItemWeight<T>> weights)
		{
			ClearWeights();
			// Copies the caller's list, so later adding or removing entries in that list does not
			// affect this picker.
			this.weights = new List<ItemWeight<T>>(weights);
			dirty = true;
		}
		
		public void SetWeights(ItemWeight<T>[] weights)
		{
			ClearWeights();
			foreach(ItemWeight<T> weight in weights)
			{
				AddWeight(weight);
			}
			dirty = true;
		}

		public void AddWeight(ItemWeight<T> weight)
		{
			weights.Add(weight);
			dirty = true;
		}
		
		public void AddWeight(T item, float weight)
		{
			weights.Add(ItemWeight<T>.FromItemWeight(item, weight));
			dirty = true;
		}

		public void ClearWeights()
		{
			weights.Clear();
			dirty = true;
		}

		private List<float> weightsList = new List<float>();
		private List<T> itemsList = new List<T>();
		private bool dirty = true;
		/// <summary>
		/// Builds cumulative weights: weights 1, 1 and 0.1 give totals 1, 2 and 2.1, with itemsList
		/// kept in the same order.
		/// </summary>
		private void RemakeLists()
		{
			weightsList.Clear();
			itemsList.Clear();
			
			var currentWeight = 0f;
			foreach (var weight in weights)
			{
				currentWeight += weight.weight;
				weightsList.Add(currentWeight);
				itemsList.Add(weight.item);
			}
		}

		private void RefreshLists()
		{
			if (dirty)
			{
				RemakeLists();
				dirty = false;
			}
		}
		
		public T Next()
		{
			RefreshLists();

			// The float draw lies between 0 and the last total. With totals 1, 2 and 2.1, a draw
			// of 1.5 skips the first total and returns the second item.
			var random = Random.Range(0, weightsList[weightsList.Count - 1]);
			for (var i = 0; i < weightsList.Count; i++)
			{
				if (random <= weightsList[i])
				{
					return itemsList[i];
				}
			}

			Debug.LogWarning("WeightedRandom - Random weight out of bounds! Returning the first item.");
			return itemsList[0];
		}

		public static void Test()
		{
			WeightedRandom<int> wr = new WeightedRandom<int>();
			wr.AddWeight(0, 1f);
			wr.AddWeight(1, 1f);
			wr.AddWeight(2, 0.1f);
			wr.AddWeight(3, 2.5f);
			wr.AddWeight(4, 0.4f);
			
			// One counter per item value 0 to 4, used as the index. The weights total 5, so over
			// 1000 draws item 3 should appear about 500 times.
			int[] results = new int[5]; 
			for(int i = 0; i < 1000; i++)
			{
				results[wr.Next()]++;
			}
						
			Debug.Log("Weight 1f/5f (20%) -> " + results[0] + " in 1000 (" + (float)results[0]/10f + "%)");
			Debug.Log("Weight 1f/5f (20%) -> " + results[1] + " in 1000 (" + (float)results[1]/10f + "%)");
			Debug.Log("Weight .1f/5f (2*) -> " + results[2] + " in 1000 (" + (float)results[2]/10f + "%)");
			Debug.Log("Weight 2.5f/5f (50%) -> " + results[3] + " in 1000 (" + (float)results[3]/10f + "%)");
			Debug.Log("Weight .4f/5f (8%) -> " + results[4] + " in 1000 (" + (float)results[4]/10f + "%)");
		}
	}
}
