// Stand-in for Unity's UnityEngine.Gizmos: editor-only scene drawing. There is no editor, so
// OnDrawGizmos never runs and the calls draw nothing.
namespace UnityEngine
{
	public static class Gizmos
	{
		public static Color color { get; set; }

		public static void DrawLine(Vector3 from, Vector3 to) { }

		public static void DrawWireSphere(Vector3 center, float radius) { }
	}
}
