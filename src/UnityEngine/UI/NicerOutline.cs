/*
 * A mesh effect that draws an outline by adding eight offset, recolored copies of the graphic's
 * vertices: four diagonal, two horizontal and two vertical. The original geometry ends up last, so
 * it is drawn on top. ModifyMesh gathers the triangle stream, ModifyVertices scales the offset to
 * best-fit text and calls ApplyShadow once per direction, and the property setters mark the
 * graphic's vertices dirty so the outline rebuilds.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UnityEngine.UI
{
    [AddComponentMenu("UI/Effects/Nicer Outline")]

    public class NicerOutline : BaseMeshEffect
    {
        /// <summary>
        /// The default is black at half alpha.
        /// </summary>
        [SerializeField]
        private Color m_EffectColor = new Color(0f, 0f, 0f, 0.5f);

        /// <summary>
        /// The default offset is one unit right and one unit down, and it is mirrored for the other
        /// directions.
        /// </summary>
        [SerializeField]
        private Vector2 m_EffectDistance = new Vector2(1f, -1f);

        [SerializeField]
        private bool m_UseGraphicAlpha = true;

        public Color effectColor
        {
            get { return m_EffectColor; }
            set
            {
                m_EffectColor = value;
                if (graphic != null)
                    graphic.SetVerticesDirty();
            }
        }

        public Vector2 effectDistance
        {
            get { return m_EffectDistance; }
            set
            {
                // Each axis is clamped to the range from -600 to 600 before it is stored.
                if (value.x > 600)
                    value.x = 600;
                if (value.x < -600)
                    value.x = -600;
                if (value.y > 600)
                    value.y = 600;
                if (value.y < -600)
                    value.y = -600;

                // An unchanged value returns early so the mesh is not rebuilt.
                if (m_EffectDistance == value)
                    return;

                m_EffectDistance = value;

                if (graphic != null)
                    graphic.SetVerticesDirty();
            }
        }

        public bool useGraphicAlpha
        {
            get { return m_UseGraphicAlpha; }
            set
            {
                m_UseGraphicAlpha = value;
                if (graphic != null)
                    graphic.SetVerticesDirty();
            }
        }

        /// <summary>
        /// For each vertex in start to end, this appends an untouched copy to the end of the list,
        /// then overwrites slot i with the moved, recolored version. The shadow therefore takes the
        /// old slot and the original moves to the tail.
        /// </summary>
        protected void ApplyShadow(List<UIVertex> verts, Color32 color, int start, int end, float x, float y)
        {
            // The capacity is raised to double the current count, so the appends in one call do
            // not reallocate.
            var neededCpacity = verts.Count * 2;
            if (verts.Capacity < neededCpacity)
                verts.Capacity = neededCpacity;

            for (int i = start; i < end; ++i)
            {
                UIVertex vt = verts[i];
                verts.Add(vt);

                Vector3 v = vt.position;
                v.x += x;
                v.y += y;
                vt.position = v;
                var newColor = color;
                if (m_UseGraphicAlpha)
                    newColor.a = (byte)((newColor.a * verts[i].color.a) / 255);
                vt.color = newColor;
                verts[i] = vt;
            }
        }

        public override void ModifyMesh(VertexHelper vertexHelper)
        {
            if (!IsActive())
                return;

            List<UIVertex> verts = new List<UIVertex>();
            vertexHelper.GetUIVertexStream(verts);

            ModifyVertices(verts);

            vertexHelper.Clear();
            vertexHelper.AddUIVertexTriangleStream(verts);
        }

        public void ModifyVertices(List<UIVertex> verts)
        {
            if (!IsActive())
                return;

            // Text with best fit has its offset scaled by the font size actually used.
            var text = GetComponent<Text>();
            float scaleFactor = 1.0f;
            if(text && text.resizeTextForBestFit)
            {
                // With resizeTextMaxSize 41 and a used size of 20, the factor is 20/40 = 0.5, so
                // (1,-1) becomes (0.5,-0.5).
                scaleFactor = ((float)text.cachedTextGenerator.fontSizeUsedForBestFit) / ((float) (text.resizeTextMaxSize - 1));
            }

            float x   = effectDistance.x * scaleFactor;
            float y   = effectDistance.y * scaleFactor;

            // Each call works only on the originals that the previous call moved to the tail. This
            // gives eight shadow blocks followed by the originals, and each call doubles the list.
            int start = 0;
            int end   = verts.Count;
            ApplyShadow(verts, effectColor, start, verts.Count, x, y);
            start     = end;
            end       = verts.Count;
            ApplyShadow(verts, effectColor, start, verts.Count, x, -y);
            start     = end;
            end       = verts.Count;
            ApplyShadow(verts, effectColor, start, verts.Count, -x, y);
            start     = end;
            end       = verts.Count;
            ApplyShadow(verts, effectColor, start, verts.Count, -x, -y);

            start     = end;
            end       = verts.Count;
            // The last four calls add the straight horizontal and vertical offsets that fill the
            // gaps between the diagonal ones.
            ApplyShadow(verts, effectColor, start, verts.Count, x, 0);
            start     = end;
            end       = verts.Count;
            ApplyShadow(verts, effectColor, start, verts.Count, -x, 0);
            start     = end;
            end       = verts.Count;
            ApplyShadow(verts, effectColor, start, verts.Count, 0, y);
            start     = end;
            end       = verts.Count;
            ApplyShadow(verts, effectColor, start, verts.Count, 0, -y);
        }
    }
}
