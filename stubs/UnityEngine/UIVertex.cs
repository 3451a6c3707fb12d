// Stand-in for Unity's UnityEngine.UIVertex (in UnityEngine, as in Unity): one vertex of a UI mesh,
// with the position and color the mesh effects change.
namespace UnityEngine
{
	public struct UIVertex
	{
		public Vector3 position;
		public Color32 color;
	}
}
