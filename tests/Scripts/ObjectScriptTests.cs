/*
 * Tests for UI mesh effects and object scripts. Each test makes the component, sets its public
 * fields, drives time through Host, and compares positions, colors or rotations with values worked
 * out in the test. Fields set inside Host.Build are already in place when the component first
 * runs, as the mover's start position shows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

namespace ScriptTests
{
	public class MeshEffectTests : ScriptTest
	{
		static VertexHelper Mesh(params UIVertex[] vs)
		{
			VertexHelper vh = new VertexHelper();
			// The vertices are a triangle stream, three per triangle.
			vh.AddUIVertexTriangleStream(vs.ToList());
			return vh;
		}

		static UIVertex V(float y, Color32 c) { return new UIVertex { position = new Vector3(10, y, 0), color = c }; }

		static List<UIVertex> Verts(VertexHelper vh)
		{
			List<UIVertex> l = new List<UIVertex>();
			vh.GetUIVertexStream(l);
			return l;
		}

		[Fact]
		public void Gradient_TintsBottomBlackToTopWhite()
		{
			VertexHelper vh = Mesh(V(5, Color.white), V(20, Color.red), V(0, Color.white));
			Make<UnityEngine.UI.Gradient>().ModifyMesh(vh);
			// Colors are tinted from black at the lowest y to white at the highest: y 20 keeps
			// red, y 0 becomes black, and y 5 is a quarter up, 255 × 0.25 ≈ 64 grey.
			Assert.Equal(new Color32[] { new Color32(64, 64, 64, 255), Color.red, Color.black }, Verts(vh).Select(v => v.color));
		}

		[Theory, InlineData(false, true, 1f, 1f, 64), InlineData(true, false, 700f, 300f, 128)]
		public void NicerOutline_PutsEightShadowsUnderTheOriginal(bool bestFit, bool graphicAlpha, float dist, float s, byte alpha)
		{
			NicerOutline o = Make<NicerOutline>();
			if (bestFit)
			{
				Text t = o.gameObject.AddComponent<Text>();
				// With best fit the shadow offset is not the set distance: a distance of 700 is
				// expected to shift the copies by 300.
				t.resizeTextForBestFit = true; t.resizeTextMaxSize = 41; t.fontSize = 20;
			}
			o.useGraphicAlpha = graphicAlpha;
			o.effectDistance = new Vector2(dist, -dist);
			UIVertex orig = V(20, new Color32(255, 255, 255, 128));
			VertexHelper vh = Mesh(orig, orig, orig);
			o.ModifyMesh(vh);
			List<UIVertex> v = Verts(vh);
			Assert.Equal(27, v.Count);
			// Output order: eight shadow copies of the triangle, three vertices each, then the
			// original; i / 3 picks the copy whose offset sign applies.
			int[,] offs = { { 1, -1 }, { 1, 1 }, { -1, -1 }, { -1, 1 }, { 1, 0 }, { -1, 0 }, { 0, -1 }, { 0, 1 }, { 0, 0 } };
			for (int i = 0; i < 27; i++)
			{
				Near(new Vector3(10 + offs[i / 3, 0] * s, 20 + offs[i / 3, 1] * s, 0), v[i].position);
				// Shadows are black with alpha 64 when the original's 128 alpha is used, and 128
				// when it is not; the last three vertices keep the original color.
				Assert.Equal(i < 24 ? new Color32(0, 0, 0, alpha) : orig.color, v[i].color);
			}
		}

		[Theory, InlineData(typeof(UnityEngine.UI.Gradient)), InlineData(typeof(NicerOutline))]
		public void MeshEffects_LeaveTheMeshAloneWhenDisabled(Type type)
		{
			BaseMeshEffect e = (BaseMeshEffect)new GameObject("o").AddComponent(type);
			e.enabled = false;
			VertexHelper vh = Mesh(V(0, Color.white), V(20, Color.white), V(5, Color.white));
			e.ModifyMesh(vh);
			// A disabled effect leaves every vertex color as it was.
			Assert.Equal(new Color32[] { Color.white, Color.white, Color.white }, Verts(vh).Select(v => v.color));
		}
	}

	public class ObjectScriptTests : ScriptTest
	{
		[Theory, InlineData(typeof(BCurve1)), InlineData(typeof(BCurve2)), InlineData(typeof(BCurve3)), InlineData(typeof(BCurve4))]
		public void BCurve_IsTheBezierOfItsPoints(Type type)
		{
			AbstractBCurve c = (AbstractBCurve)new GameObject("c").AddComponent(type);
			// Reads fields p0 to p4 by reflection, stopping at the first one missing, so each
			// curve type gets as many points as it declares; point i sits at (i, 0 or 4
			// alternately, -i²).
			List<Transform> ps = Enumerable.Range(0, 5).Select(i => type.GetField("p" + i)).TakeWhile(f => f != null).Select((f, i) =>
			{
				Transform p = new GameObject("p" + i).transform;
				p.position = new Vector3(i, i % 2 * 4, -i * i);
				f.SetValue(c, p);
				return p;
			}).ToList();
			Assert.Same(ps[0], c.P0);
			Assert.Same(ps[ps.Count - 1], c.P_Last);
			foreach (float t in new[] { 0f, 0.3f, 1f })
			{
				List<Vector3> q = ps.Select(p => p.position).ToList();
				while (q.Count > 1)
					q = q.Zip(q.Skip(1), (a, b) => a * (1 - t) + b * t).ToList();
				Near(q[0], c.GetCurvePoint(t));
			}
		}

		[Theory, InlineData(false, 5f, 10f), InlineData(true, 10f, 5f)]
		public void MoveOnBCurve_RunsItsRangeAndReportsDone(bool reversed, float from, float to)
		{
			MoveOnBCurve m = null;
			int done = 0;
			Host.Build(() =>
			{
				BCurve1 curve = Make<BCurve1>();
				curve.p0 = new GameObject("a").transform;
				curve.p1 = new GameObject("b").transform;
				curve.p1.position = new Vector3(10, 0, 0);
				m = Make<MoveOnBCurve>();
				m.bCurve = curve;
				// The curve runs from x 0 to 10, and minPosition 0.5 starts the mover halfway, at
				// 5; reversed it starts at 10 and ends at 5.
				m.minPosition = 0.5f;
				m.reversed = reversed;
				m.MoveDone += () => done++;
			});
			Assert.Equal(from, m.transform.position.x, 3);
			// half the curve at speed 1 takes 0.5 s
			Host.Run(0.4f);
			// At 0.4 s the mover is between the two ends and has not reported done.
			Assert.InRange(m.transform.position.x, 5.1f, 9.9f);
			Assert.Equal(0, done);
			Host.Run(0.2f);
			// By 0.6 s it reported done once and disabled itself at the end point.
			Assert.Equal(1, done);
			Assert.False(m.enabled);
			Near(new Vector3(to, 0, 0), m.transform.position);
		}

		[Theory, InlineData(0, new float[] { -3, 0, -1, 0, 1, 0, 3, 0 }), InlineData(3, new float[] { -2, 0.5f, 0, 0.5f, 2, 0.5f, 0, -0.5f })]
		public void CenterHorizontalLayout_CentersActiveTargetsInRows(int max, float[] xy)
		{
			CenterHorizontalLayout l = null;
			Host.Build(() =>
			{
				l = Make<CenterHorizontalLayout>();
				l.objectWidth = 2;
				l.maxObjectsOnRow = max;
				l.offset = new Vector3(0, 0, 1);
				for (int i = 0; i < 5; i++)
					l.AddTargetObject(new GameObject("t" + i).transform);
				// The inactive target is left out of the layout and stays at zero, but it is still
				// parented to the layout.
				l.targetObjects[1].gameObject.SetActive(false);
			});
			Host.Step(0.1f);
			Transform[] active = l.targetObjects.Where(t => t.gameObject.activeSelf).ToArray();
			// With no row limit, four active targets of width 2 sit at -3, -1, 1, 3; with three
			// per row, the first row is at -2, 0, 2 and the fourth target starts a row below.
			Assert.Equal(xy, active.SelectMany(t => new[] { t.localPosition.x, t.localPosition.y }));
			Assert.All(active, t => Assert.Equal(1f, t.localPosition.z));
			Assert.All(l.targetObjects, t => Assert.Same(l.transform, t.parent));
			Near(Vector3.zero, l.targetObjects[1].localPosition);
		}

		[Fact]
		public void Rotators_TurnTheirObjectsAtTheirSpeeds()
		{
			CFX_AutoRotate a = null;
			CFX2_AutoRotate b = null;
			KunaiRotation k = null;
			Host.Build(() =>
			{
				a = Make<CFX_AutoRotate>();
				a.rotation = new Vector3(90, 0, 0);
				b = Make<CFX2_AutoRotate>();
				k = Make<KunaiRotation>();
				k.zSpeed = -60;
			});
			Host.Run(1f);
			// After 1 s: 90 degrees about x as set, 40 about y from the second rotator's own
			// settings, and -60 about z.
			Quaternion[] want = { Quaternion.Euler(90, 0, 0), Quaternion.Euler(0, 40, 0), Quaternion.Euler(0, 0, -60) };
			Component[] got = { a, b, k };
			for (int i = 0; i < 3; i++)
			{
				Quaternion q = got[i].transform.localRotation;
				Assert.Equal(new[] { want[i].x, want[i].y, want[i].z, want[i].w }, new[] { q.x, q.y, q.z, q.w }, (x, y) => Math.Abs(x - y) < 1e-3);
			}
		}

		// The drop follows time: 0.294 and 0.075 a frame at 60 fps (7 -> 0 in 0.4 s, 5 -> 0 in 1.1 s); after one such
		// frame, frames at 30 fps end it as soon (12 and 33 more).
		[Theory, InlineData(typeof(lightScript), 6.706f, 13), InlineData(typeof(lightScriptLong), 4.925f, 34)]
		public void Lights_FadeFromTheirStartAndDestroyThemselvesAtZero(Type type, float afterFirst, int frames)
		{
			Light l = null;
			Host.Build(() =>
			{
				l = Make<Light>();
				l.gameObject.AddComponent(type);
			});
			GameObject go = l.gameObject;
			// After one 1/60 s frame: 7 - 0.294 = 6.706 and 5 - 0.075 = 4.925.
			Host.Step(1f / 60);
			Assert.Equal(afterFirst, l.intensity, 3);
			// At 30 fps the drops are 0.588 and 0.15 a frame: 11 frames leave 6.706 - 6.468 =
			// 0.238 and 32 leave 0.125, so the next frame ends each.
			for (int i = 2; i < frames; i++)
				Host.Step(1f / 30);
			// A destroyed Unity object tests false, so this checks it still exists.
			Assert.True(go);
			Host.Step(1f / 30);
			Assert.False(go);
		}

		[Fact]
		public void SelfDestruct_DestroysItsObjectAfterItsDelay()
		{
			GameObject go = Make<SelfDestruct>().gameObject;
			Host.Step(0.5f);
			Host.Step(3.75f);
			Assert.True(go);
			// 0.5 + 3.75 = 4.25 s leaves it in place; 4.5 s destroys it.
			Host.Step(0.25f);
			Assert.False(go);
		}

		[Theory, InlineData(false), InlineData(true)]
		public void AutoDestructShuriken_RemovesTheObjectOnceItsParticlesDie(bool onlyDeactivate)
		{
			ParticleSystem ps = null;
			Host.Build(() =>
			{
				Make<CFX_AutoDestructShuriken>().OnlyDeactivate = onlyDeactivate;
				ps = Host.Find("o").GetComponent<ParticleSystem>();
				ParticleSystem.MainModule main = ps.main;
				// A single 0.75 s burst with no loop, so the particles finish.
				main.loop = false;
				main.duration = 0.75f;
				ps.Play();
			});
			GameObject go = ps.gameObject;
			// checked every 0.5 s; a deactivated one checks again once reused
			for (int round = 0; round < (onlyDeactivate ? 2 : 1); round++)
			{
				// Still present at 0.75 s; the next check, at 1 s, finds the particles gone.
				Host.Run(0.75f, 0.25f);
				Assert.True(go.activeSelf);
				Host.Step(0.25f);
				// The object is destroyed, or with OnlyDeactivate kept but inactive.
				Assert.Equal(onlyDeactivate, (bool)go);
				Assert.False(go && go.activeSelf);
				// Replays and reactivates the kept object to show it is checked again after reuse.
				if (go) { ps.Play(); go.SetActive(true); }
			}
		}

		[Fact]
		public void GradualCounter_ShowsValuesAtOnceOrEasesToThem()
		{
			UI_GradualCounter c = Make<UI_GradualCounter>();
			Text label = c.GetComponent<Text>();
			Host.Step(0.1f);
			// With nothing to animate after its first frame, the counter disables itself.
			Assert.False(c.enabled);
			c.LabelRoundedToInt = true;
			c.Animate = false;
			c.Value = 10;
			Assert.Equal("10", label.text);
			c.Animate = true;
			c.gradualSpeed = 2;
			c.Value = 20;
			Assert.Equal("10", label.text);
			Host.Step(0.3f);
			// Animated at speed 2, the label moves from 10 to 14 in 0.3 s and reaches 20 by 0.6 s,
			// then disables again.
			Assert.Equal("14", label.text);
			Host.Run(0.3f);
			Assert.Equal("20", label.text);
			Assert.False(c.enabled);
		}

		[Fact]
		public void ItemContainer_SelectsAndSlidesToItems()
		{
			ItemContainer c = null;
			List<int> picks = new List<int>();
			Host.Build(() =>
			{
				c = Make<ItemContainer>();
				for (int i = 0; i < 3; i++)
				{
					Probe p = Make<Probe>("i" + i, c.transform);
					p.transform.localPosition = new Vector3(10 * i, 0, 0);
					c.items.Add(p.transform);
				}
				// Index 5 is past the three items and is clamped to the last, 2.
				c.currectlySelectedIndex = 5;
				c.speed = 2;
				c.ItemSelectedEvent += picks.Add;
			});
			Host.Step(0.1f);
			Assert.Equal(2, c.currectlySelectedIndex);
			Assert.False(c.enabled);
			// Next at the last item without cycling selects nothing, so the picks show only
			// Previous's 1.
			c.Next();
			c.Previous();
			Host.Run(0.25f);
			Assert.InRange(c.transform.localPosition.x, -9.9f, -0.1f);
			Host.Run(0.3f);
			// Item 1 sits at x 10, so the container slides to -10 to bring it to the middle.
			Near(new Vector3(-10, 0, 0), c.transform.localPosition);
			Assert.False(c.enabled);
			c.canCycle = true;
			// With cycling, Next goes 1 → 2, Next wraps 2 → 0, and Previous wraps back to 2, which
			// sits at x 20.
			c.Next(); c.Next(); c.Previous();
			Host.Run(0.6f);
			Near(new Vector3(-20, 0, 0), c.transform.localPosition);
			Assert.Equal(new[] { 2, 1, 2, 0, 2 }, picks);
			// Each item's count of selections: item 2 was picked three times, the others once
			// each.
			Assert.Equal(new[] { 1, 1, 3 }, c.items.Select(t => t.GetComponent<Probe>().selected));
		}
	}
}
