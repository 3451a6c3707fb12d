// Stand-in for Unity's UnityEngine.UI.Text: a UI label. It keeps its text (null becomes ""), its font
// size and best-fit settings; no font is loaded, so its text generator takes the text to fit at its
// own size, capped by the best-fit maximum.
namespace UnityEngine.UI
{
	public class Text : Graphic
	{
		[SerializeField] string m_Text = "";
		[SerializeField] int m_FontSize = 14;
		[SerializeField] bool m_BestFit;
		[SerializeField] int m_MaxSize = 40;

		public string text { get { return m_Text; } set { m_Text = value ?? ""; } }
		public int fontSize { get { return m_FontSize; } set { m_FontSize = value; } }
		public bool resizeTextForBestFit { get { return m_BestFit; } set { m_BestFit = value; } }
		public int resizeTextMaxSize { get { return m_MaxSize; } set { m_MaxSize = value; } }

		public TextGenerator cachedTextGenerator
		{
			get { return new TextGenerator(m_BestFit ? Mathf.Min(m_FontSize, m_MaxSize) : m_FontSize); }
		}
	}
}
