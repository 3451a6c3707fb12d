// Stand-in for Unity's UnityEngine.UI.BaseMeshEffect: a component that changes the mesh of the
// Graphic on its GameObject (ModifyMesh gets the mesh in a VertexHelper). IsActive is true while it
// is enabled on an active object.
namespace UnityEngine.UI
{
	public abstract class BaseMeshEffect : MonoBehaviour
	{
		protected Graphic graphic { get { return GetComponent<Graphic>(); } }

		public bool IsActive() { return isActiveAndEnabled; }

		public abstract void ModifyMesh(VertexHelper vh);
	}
}
