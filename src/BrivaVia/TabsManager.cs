/*
 * Keeps one tab forward: ShowTab brings the chosen tab forward and sends every other tab back,
 * ignoring out-of-range or repeated indices. shownTab starts at -1, so Start's ShowTab(0) always
 * applies.
 */
using UnityEngine;

namespace BrivaVia
{	
	public class TabsManager : MonoBehaviour
	{
		public Tab[] tabs;
	    	
		private int shownTab = -1;
		public int ShownTab
		{
			get { return shownTab; }
		}
		
		private void Start()
		{
			ShowTab(0);
		}
		
		public void ShowTab(int index)
		{
			if(index >= 0 && index < tabs.Length && index != shownTab)
			{
				for(int i = 0; i < tabs.Length; i++)
				{
					if(i == index)
					{
						tabs[i].BringForward();
					}
					else
					{
						tabs[i].SendBackward();
					}
				}
				
				shownTab = index;
			}
		}
	}
}
