// Stand-in for Unity's UnityEngine.UI.VertexHelper: a UI mesh being built, kept as vertices and
// triangle indices. AddUIVertexTriangleStream appends a flat triangle list (every three vertices a
// triangle); GetUIVertexStream gives the mesh back in that form, one vertex per index.
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class VertexHelper
	{
		readonly List<UIVertex> m_Vertices = new List<UIVertex>();
		readonly List<int> m_Indices = new List<int>();

		public void Clear()
		{
			m_Vertices.Clear();
			m_Indices.Clear();
		}

		public void AddUIVertexTriangleStream(List<UIVertex> verts)
		{
			int start = m_Vertices.Count;
			m_Vertices.AddRange(verts);
			for (int i = 0; i < verts.Count; i++)
				m_Indices.Add(start + i);
		}

		public void GetUIVertexStream(List<UIVertex> stream)
		{
			stream.Clear();
			foreach (int index in m_Indices)
				stream.Add(m_Vertices[index]);
		}
	}
}
