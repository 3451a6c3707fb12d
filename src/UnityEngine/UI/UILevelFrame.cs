/*
 * A Toggle that registers itself with its ToggleGroup again right after the base disable logic.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UnityEngine.UI {
	public class UILevelFrame : Toggle {

		protected override void OnDisable ()
		{
			base.OnDisable ();
			if (group != null) {
				group.RegisterToggle (this);
			}
		}

	}
}
