// Stand-in for the Unity engine: colliders as world-space boxes and spheres (2D boxes and circles),
// raycasts against them, trigger messages from overlaps found each frame, and cameras. No dynamics.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
		internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
		internal virtual float? Hit(Ray ray) { return RayBox(ray, bounds); }
		internal virtual bool Overlaps(Collider o)
		{
			if (this is SphereCollider s && o is SphereCollider t)
				return (s.WorldCenter - t.WorldCenter).magnitude <= s.WorldRadius + t.WorldRadius;
			if (o is SphereCollider) return o.Overlaps(this);
			return bounds.Intersects(o.bounds);
		}
		internal static float? RayBox(Ray ray, Bounds b)
		{
			// tmin starts at 0, so an origin inside the box is a hit at distance 0, and the sphere
			// test does the same; Unity's 3D raycasts skip colliders that contain the origin.
			float tmin = 0f, tmax = float.MaxValue;
			Vector3 o = ray.origin, d = ray.direction, mn = b.min, mx = b.max;
			for (int i = 0; i < 3; i++)
			{
				float oi = i == 0 ? o.x : i == 1 ? o.y : o.z, di = i == 0 ? d.x : i == 1 ? d.y : d.z;
				float lo = i == 0 ? mn.x : i == 1 ? mn.y : mn.z, hi = i == 0 ? mx.x : i == 1 ? mx.y : mx.z;
				if (Math.Abs(di) < 1e-9f) { if (oi < lo || oi > hi) return null; continue; }
				float t1 = (lo - oi) / di, t2 = (hi - oi) / di;
				if (t1 > t2) { var tt = t1; t1 = t2; t2 = tt; }
				tmin = Math.Max(tmin, t1); tmax = Math.Min(tmax, t2);
				if (tmin > tmax) return null;
			}
			return tmin;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		public override Bounds bounds
		{
			get
			{
				Vector3 s = Vector3.Scale(transform.lossyScale, size);
				// Rotation is ignored, so a rotated BoxCollider is tested as an axis-aligned box,
				// while Unity uses an oriented box.
				return new Bounds(transform.TransformPoint(center), new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
			}
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		internal Vector3 WorldCenter { get { return transform.TransformPoint(center); } }
		internal float WorldRadius { get { var s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); } }
		public override Bounds bounds { get { return new Bounds(WorldCenter, Vector3.one * WorldRadius * 2f); } }
		internal override float? Hit(Ray ray)
		{
			Vector3 oc = ray.origin - WorldCenter;
			float b = Vector3.Dot(oc, ray.direction), c = oc.sqrMagnitude - WorldRadius * WorldRadius, disc = b * b - c;
			if (disc < 0) return null;
			float t = -b - (float)Math.Sqrt(disc);
			return t >= 0 ? t : (c <= 0 ? 0f : (float?)null);
		}
		internal override bool Overlaps(Collider o)
		{
			if (o is SphereCollider) return base.Overlaps(o);
			var b = o.bounds;
			Vector3 p = WorldCenter, q = new Vector3(Mathf.Clamp(p.x, b.min.x, b.max.x), Mathf.Clamp(p.y, b.min.y, b.max.y), Mathf.Clamp(p.z, b.min.z, b.max.z));
			return (p - q).magnitude <= WorldRadius;
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic, useGravity = true;
		public Vector3 velocity;
		/// <summary>
		/// The force is added to velocity as is, with no mass or time step, unlike Unity's default
		/// ForceMode.Force.
		/// </summary>
		public void AddForce(Vector3 force) { velocity += force; }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
	}
	public class Rigidbody2D : Component
	{
		public bool isKinematic;
		public Vector2 velocity;
		public float gravityScale = 1f;
	}

	public class Collider2D : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector2 offset;
		internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
		internal Vector2 WorldCenter { get { var p = transform.TransformPoint(offset); return new Vector2(p.x, p.y); } }
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
		public virtual bool OverlapPoint(Vector2 p) { var b = bounds; return p.x >= b.min.x && p.x <= b.max.x && p.y >= b.min.y && p.y <= b.max.y; }
		internal virtual bool Overlaps(Collider2D o)
		{
			if (this is CircleCollider2D a && o is CircleCollider2D b) return (a.WorldCenter - b.WorldCenter).magnitude <= a.WorldRadius + b.WorldRadius;
			if (o is CircleCollider2D) return o.Overlaps(this);
			Bounds x = bounds, y = o.bounds;
			return x.min.x <= y.max.x && x.max.x >= y.min.x && x.min.y <= y.max.y && x.max.y >= y.min.y;
		}
	}
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		public override Bounds bounds
		{
			get { var s = transform.lossyScale; return new Bounds(new Vector3(WorldCenter.x, WorldCenter.y, transform.position.z), new Vector3(Math.Abs(s.x * size.x), Math.Abs(s.y * size.y), 0f)); }
		}
	}
	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal float WorldRadius { get { var s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); } }
		public override Bounds bounds { get { return new Bounds(new Vector3(WorldCenter.x, WorldCenter.y, transform.position.z), new Vector3(WorldRadius * 2, WorldRadius * 2, 0)); } }
		public override bool OverlapPoint(Vector2 p) { return (p - WorldCenter).magnitude <= WorldRadius; }
		internal override bool Overlaps(Collider2D o)
		{
			if (o is CircleCollider2D) return base.Overlaps(o);
			var b = o.bounds;
			Vector2 c = WorldCenter, q = new Vector2(Mathf.Clamp(c.x, b.min.x, b.max.x), Mathf.Clamp(c.y, b.min.y, b.max.y));
			return (c - q).magnitude <= WorldRadius;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Vector2 textureCoord;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}
	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point;
		public float distance;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
	}

	public static class Physics
	{
		internal const int IgnoreRaycast = 2;
		static HashSet<long> touching3 = new HashSet<long>(), touching2 = new HashSet<long>();

		static IEnumerable<Collider> Colliders() { return Engine.SceneObjects().SelectMany(g => g.components.OfType<Collider>()).Where(c => c.Live).ToArray(); }
		static IEnumerable<Collider2D> Colliders2D() { return Engine.SceneObjects().SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.Live).ToArray(); }

		/// <summary>
		/// The default mask ~0 includes the Ignore Raycast layer, which Unity's default mask leaves
		/// out.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.PositiveInfinity, ~0); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) { return Raycast(ray, out hit, maxDistance, ~0); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) { return Raycast(new Ray(origin, direction), out hit); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) { return Raycast(new Ray(origin, direction), out hit, maxDistance); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
		{
			hit = new RaycastHit();
			float best = maxDistance;
			bool found = false;
			foreach (var c in Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				var t = c.Hit(ray);
				if (t == null || t.Value > best) continue;
				best = t.Value; found = true;
				hit.collider = c; hit.distance = t.Value; hit.point = ray.GetPoint(t.Value);
				var b = c.bounds;
				// This is filled for any collider from the hit point's place within the bounds;
				// Unity gives texture coordinates only for mesh colliders and zero otherwise.
				hit.textureCoord = new Vector2(b.size.x > 0 ? (hit.point.x - b.min.x) / b.size.x : 0, b.size.y > 0 ? (hit.point.y - b.min.y) / b.size.y : 0);
			}
			return found;
		}

		/// <summary>The object whose collider lies first under a screen point, as Unity's OnMouse events find it.</summary>
		internal static GameObject PickUnderPointer(Vector3 screen)
		{
			var cam = Camera.main;
			if (cam == null) return null;
			GameObject best = null;
			float bestD = float.MaxValue;
			RaycastHit hit;
			if (Raycast(cam.ScreenPointToRay(screen), out hit, float.PositiveInfinity, ~(1 << IgnoreRaycast)))
			{ best = hit.collider.gameObject; bestD = hit.distance; }
			var w = cam.ScreenToWorldPoint(new Vector3(screen.x, screen.y, 0));
			foreach (var c in Colliders2D())
			{
				if (c.gameObject.layer == IgnoreRaycast || !c.OverlapPoint(new Vector2(w.x, w.y))) continue;
				float d = c.transform.position.z - cam.transform.position.z;
				if (d < bestD) { bestD = d; best = c.gameObject; }
			}
			return best;
		}

		internal static void Step()
		{
			touching3 = Triggers(Colliders().ToArray(), c => c.isTrigger, (a, b) => a.Overlaps(b), touching3, "");
			touching2 = Triggers(Colliders2D().ToArray(), c => c.isTrigger, (a, b) => a.Overlaps(b), touching2, "2D");
		}
		/// <summary>Enter, Stay and Exit messages for the pairs that overlap now, one of them a trigger; gives the pairs touching now.</summary>
		static HashSet<long> Triggers<T>(T[] cs, Func<T, bool> trigger, Func<T, T, bool> overlaps, HashSet<long> before, string suffix) where T : Component
		{
			var now = new HashSet<long>();
			for (int i = 0; i < cs.Length; i++)
				for (int j = i + 1; j < cs.Length; j++)
				{
					// No Rigidbody is required here: any overlapping pair that includes a trigger
					// gets messages, while Unity needs a Rigidbody (Rigidbody2D in 2D) on at least
					// one side.
					if (!(trigger(cs[i]) || trigger(cs[j])) || cs[i].gameObject == cs[j].gameObject || !overlaps(cs[i], cs[j])) continue;
					long key = Key(cs[i], cs[j]);
					now.Add(key);
					string m = (before.Contains(key) ? "OnTriggerStay" : "OnTriggerEnter") + suffix;
					Send(cs[i].gameObject, m, cs[j]); Send(cs[j].gameObject, m, cs[i]);
				}
			Exits(before, now, "OnTriggerExit" + suffix);
			return now;
		}
		static readonly Dictionary<long, Component[]> pairs = new Dictionary<long, Component[]>();
		static long Key(Component a, Component b)
		{
			long k = ((long)Math.Min(a.id, b.id) << 32) | (uint)Math.Max(a.id, b.id);
			pairs[k] = new[] { a, b };
			return k;
		}
		static void Exits(HashSet<long> before, HashSet<long> now, string message)
		{
			foreach (var k in before)
			{
				if (now.Contains(k)) continue;
				var p = pairs[k];
				pairs.Remove(k);
				if (!p[0].destroyed && !p[1].destroyed) { Send(p[0].gameObject, message, p[1]); Send(p[1].gameObject, message, p[0]); }
			}
		}
		static void Send(GameObject go, string message, Component other)
		{
			foreach (var c in go.components.ToArray())
				if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Engine.Call(mb, message, other);
		}
	}

	public static class Physics2D
	{
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) { return Raycast(origin, direction, float.PositiveInfinity); }
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
		{
			var result = new RaycastHit2D();
			float best = float.MaxValue;
			Vector2 d = direction.sqrMagnitude > 0 ? direction.normalized : Vector2.zero;
			foreach (var c in Engine.SceneObjects().SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.Live).ToArray())
			{
				if (c.gameObject.layer == Physics.IgnoreRaycast) continue; // the default layer mask leaves out "Ignore Raycast"
				float? t;
				if (d == Vector2.zero) t = c.OverlapPoint(origin) ? 0f : (float?)null;
				else
				{
					// The ray is tested against the bounds, so a circle is hit as its enclosing
					// square.
					var b = c.bounds;
					t = Collider.RayBox(new Ray(new Vector3(origin.x, origin.y, 0), new Vector3(d.x, d.y, 0)), new Bounds(new Vector3(b.center.x, b.center.y, 0), new Vector3(b.size.x, b.size.y, 1)));
				}
				if (t == null || t.Value > distance || t.Value >= best) continue;
				best = t.Value;
				result.collider = c; result.distance = t.Value; result.point = origin + d * t.Value;
			}
			return result;
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// Cameras start orthographic here; a new Unity camera is perspective.
		/// </summary>
		public bool orthographic = true;
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f, farClipPlane = 1000f;
		public float depth;
		public int cullingMask = -1;
		public Color backgroundColor = Color.black;
		float? _aspect;
		public float aspect { get { return _aspect ?? (float)Screen.width / Screen.height; } set { _aspect = value; } }
		/// <summary>
		/// The viewport always covers the whole screen, and the camera rect plays no part.
		/// </summary>
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }

		/// <summary>The first enabled camera tagged MainCamera in the scene.</summary>
		public static Camera main
		{
			get { return Engine.SceneObjects().Where(g => g.tag == "MainCamera" && g.activeInHierarchy).SelectMany(g => g.components.OfType<Camera>()).FirstOrDefault(c => c.enabled && !c.destroyed); }
		}

		Vector3 Local(Vector3 screen)
		{
			float nx = screen.x / Screen.width * 2f - 1f, ny = screen.y / Screen.height * 2f - 1f;
			float h = orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * Math.PI / 360.0) * screen.z;
			return new Vector3(nx * h * aspect, ny * h, screen.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 screen) { return transform.position + transform.rotation * Local(screen); }
		public Vector3 WorldToScreenPoint(Vector3 world)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (world - transform.position);
			float h = orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * Math.PI / 360.0) * l.z;
			if (h == 0) h = 1e-6f;
			return new Vector3((l.x / (h * aspect) + 1f) / 2f * Screen.width, (l.y / h + 1f) / 2f * Screen.height, l.z);
		}
		public Vector3 ScreenToViewportPoint(Vector3 screen) { return new Vector3(screen.x / Screen.width, screen.y / Screen.height, screen.z); }
		public Vector3 ViewportToWorldPoint(Vector3 v) { return ScreenToWorldPoint(new Vector3(v.x * Screen.width, v.y * Screen.height, v.z)); }
		public Vector3 WorldToViewportPoint(Vector3 w) { var s = WorldToScreenPoint(w); return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z); }
		public Ray ScreenPointToRay(Vector3 screen)
		{
			var near = ScreenToWorldPoint(new Vector3(screen.x, screen.y, nearClipPlane));
			// A perspective ray starts at the camera position and an orthographic one at the
			// camera plane; Unity starts both on the near clip plane.
			return new Ray(orthographic ? near - transform.forward * nearClipPlane : transform.position, orthographic ? transform.forward : near - transform.position);
		}
	}
}
