/*
 * Resets statistics by broadcasting reset messages to components on this object and its children;
 * objects without a matching handler are passed over.
 */
using UnityEngine;

namespace BrivaVia {
	public class StatsManager : MonoBehaviour {
		public Stat_Int goldSpent;

		public void ResetDaily(){
			BroadcastMessage("SM_ResetDaily", SendMessageOptions.DontRequireReceiver);
		}
		
		public void ResetOverall(){
			BroadcastMessage("SM_ResetOverAll", SendMessageOptions.DontRequireReceiver);
		}
		
		public void ResetAll(){
			ResetDaily();
			ResetOverall();
		}
	}
}
