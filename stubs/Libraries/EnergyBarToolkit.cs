// Stand-in for Energy Bar Toolkit: EnergyBar holds the bar's values (valueMin, valueMax, valueCurrent) and
// EnergyBarToolkit.FilledRendererUGUI the bar's colour (spriteBarColor). Nothing is drawn.
using UnityEngine;

public class EnergyBar : MonoBehaviour
{
	public int valueMin = 0;
	public int valueMax = 100;
	public int valueCurrent = 0;
}

namespace EnergyBarToolkit
{
	public class FilledRendererUGUI : MonoBehaviour
	{
		public Color spriteBarColor;
	}
}
