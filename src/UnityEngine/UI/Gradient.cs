/*
 * A mesh effect that tints a UI graphic with a vertical two-color gradient. ModifyMesh pulls the
 * vertices, ModifyVertices finds the lowest and highest y and multiplies each vertex color by a
 * blend of bottomColor and topColor based on its height, and then the mesh is rebuilt.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UnityEngine.UI
{
    /// <summary>
    /// This places the component under UI/Effects in the Add Component menu.
    /// </summary>
    [AddComponentMenu("UI/Effects/Gradient")]

    public class Gradient : BaseMeshEffect
    {
        [SerializeField]
        private Color topColor = Color.white;
        [SerializeField]
        private Color bottomColor = Color.black;

        /// <summary>
        /// Unity calls this when the graphic's mesh is rebuilt.
        /// </summary>
        public override void ModifyMesh(VertexHelper vertexHelper)
        {
            if (!IsActive())
                return;

            List<UIVertex> vertexList = new List<UIVertex>();
            // The stream is a flat triangle list, which is why it is written back with
            // AddUIVertexTriangleStream.
            vertexHelper.GetUIVertexStream(vertexList);

            ModifyVertices(vertexList);

            vertexHelper.Clear();
            vertexHelper.AddUIVertexTriangleStream(vertexList);
        }

        public void ModifyVertices(List<UIVertex> vertexList)
        {
            if (!IsActive())
                return;

            if (vertexList.Count == 0)
                return;

            var count = vertexList.Count;
            // Starting both bounds at the first vertex lets a single pass find the full vertical
            // extent.
            var bottomY = vertexList[0].position.y;
            var topY = vertexList[0].position.y;
            for (int i = 1; i < count; i++)
            {
                var y = vertexList[i].position.y;
                if (y > topY)
                {
                    topY = vertexList[i].position.y;
                }
                else if (y < bottomY)
                {
                    bottomY = vertexList[i].position.y;
                }
            }

            var uiElementHeight = topY - bottomY;
            for (int i = 0; i < count; i++)
            {
                UIVertex uiVertex = vertexList[i];
                // The color is multiplied rather than replaced, so the original tint is kept. With
                // bottomY 0, topY 20 and y 5, the blend is 75% bottom and 25% top.
                uiVertex.color *= Color.Lerp(bottomColor, topColor, (uiVertex.position.y - bottomY) / uiElementHeight);//apply the gradient vertically
                vertexList[i] = uiVertex;
            }
        }
    }
}
