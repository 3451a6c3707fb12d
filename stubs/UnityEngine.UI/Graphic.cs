// Stand-in for Unity's UnityEngine.UI.Graphic: the base of the UI's visible elements (Text, Image),
// with their tint color and RectTransform (adding one gives its object a RectTransform, as in Unity).
// Nothing is drawn, so there is no mesh to rebuild.
namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public abstract class Graphic : MonoBehaviour
	{
		[SerializeField] Color m_Color = Color.white;

		public Color color { get { return m_Color; } set { m_Color = value; } }

		public RectTransform rectTransform { get { return transform as RectTransform; } }

		// Marks the mesh for rebuilding; with no canvas drawing here there is nothing to rebuild.
		public void SetVerticesDirty() { }
	}
}
