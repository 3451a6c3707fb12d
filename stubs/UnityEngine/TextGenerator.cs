// Stand-in for Unity's UnityEngine.TextGenerator (in UnityEngine, as in Unity): the result of laying
// out a Text; here only the font size it ended up using.
namespace UnityEngine
{
	public sealed class TextGenerator
	{
		internal TextGenerator(int fontSizeUsedForBestFit) { this.fontSizeUsedForBestFit = fontSizeUsedForBestFit; }

		public int fontSizeUsedForBestFit { get; private set; }
	}
}
