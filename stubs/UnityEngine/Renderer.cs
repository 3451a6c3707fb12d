// Stand-in for Unity's UnityEngine.Renderer: nothing is drawn; it keeps its sorting layer and order.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}
}
