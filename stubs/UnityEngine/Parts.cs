// A plain stand-in for the Unity engine, not Unity itself: physics, cameras and the components
// that the game's scripts use. Nothing is rendered or played: what would be drawn is recorded in
// Engine.drawn, and the Java bridge only prints its calls.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine
{
	public struct RaycastHit
	{
		public Vector3 point, normal;
		public Collider collider;
	}

	public class Collision
	{
		public Collider collider;

		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class Collider : Behaviour { }

	/// <summary>
	/// An axis-aligned box: position plus center, size times the transform's scale.
	/// </summary>
	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;

		Vector3 half { get { return Vector3.Scale(size, transform.localScale) / 2; } }
		internal Vector3 min { get { return transform.position + center - half; } }
		internal Vector3 max { get { return transform.position + center + half; } }
	}

	public class Rigidbody : Component
	{
		public float mass = 1, angularDrag = 0.05f;
		public bool useGravity = true;
		public Vector3 velocity, angularVelocity;
		internal Vector3 force, torque;

		public void AddRelativeForce(Vector3 force) { this.force += transform.rotation * force; }

		public void AddRelativeTorque(Vector3 torque) { this.torque += torque; }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static HashSet<Tuple<Collider, Collider>> contacts = new HashSet<Tuple<Collider, Collider>>();

		static BoxCollider[] Colliders()
		{
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<BoxCollider>()).Where(b => b.enabled).ToArray();
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo); }

		/// <summary>
		/// The nearest box in front of the origin; a box around the origin is not hit.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			// Only BoxColliders are tested here, unlike Unity, whose raycasts can hit any kind of
			// collider.
			foreach (BoxCollider b in Colliders())
			{
				Vector3 lo = b.min, hi = b.max;
				float near = float.NegativeInfinity, far = maxDistance;
				int axis = -1;
				for (int i = 0; i < 3; i++)
				{
					if (d[i] == 0)
					{
						if (origin[i] < lo[i] || origin[i] > hi[i])
							far = -1;
						continue;
					}
					float a = (lo[i] - origin[i]) / d[i], c = (hi[i] - origin[i]) / d[i];
					if (a > c) { float s = a; a = c; c = s; }
					if (a > near) { near = a; axis = i; }
					far = Math.Min(far, c);
				}
				if (axis < 0 || near < 0 || near > far)
					continue;
				maxDistance = near;
				float n = -Math.Sign(d[axis]);
				hitInfo = new RaycastHit { point = origin + d * near, normal = new Vector3(axis == 0 ? n : 0, axis == 1 ? n : 0, axis == 2 ? n : 0), collider = b };
			}
			return hitInfo.collider != null;
		}

		static bool Overlap(BoxCollider a, BoxCollider b)
		{
			Vector3 a0 = a.min, a1 = a.max, b0 = b.min, b1 = b.max;
			return a0.x < b1.x && a1.x > b0.x && a0.y < b1.y && a1.y > b0.y && a0.z < b1.z && a1.z > b0.z;
		}

		/// <summary>
		/// One fixed step: forces and gravity change each body's velocity, torques over an inertia
		/// of mass times its box size squared over 6 change its spin, and it moves unless that move
		/// runs it into another box. OnCollisionEnter goes to both sides of each new contact.
		/// </summary>
		internal static void Step(float dt)
		{
			BoxCollider[] all = Colliders();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			foreach (Rigidbody r in Engine.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Rigidbody>()).Where(r => r).ToArray())
			{
				Transform t = r.transform;
				BoxCollider box = all.FirstOrDefault(b => b.gameObject == r.gameObject);
				Vector3 size = box ? Vector3.Scale(box.size, t.localScale) : Vector3.one;
				r.velocity += (r.force / r.mass + (r.useGravity ? gravity : Vector3.zero)) * dt;
				r.angularVelocity += t.rotation * r.torque * (dt * 6 / (r.mass * size.sqrMagnitude));
				r.angularVelocity *= Math.Max(0, 1 - dt * r.angularDrag);
				float w = r.angularVelocity.magnitude;
				if (w > 0)
					t.rotation = Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, r.angularVelocity) * t.rotation;
				r.force = r.torque = Vector3.zero;
				Vector3 from = t.position, to = from + r.velocity * dt;
				t.position = to;
				if (!box)
					continue;
				List<BoxCollider> hit = all.Where(o => o.gameObject != r.gameObject && Overlap(box, o)).ToList();
				t.position = from;
				// A move that runs into another box zeroes the whole velocity and leaves the body
				// where it was, whereas Unity's solver pushes the bodies apart and lets them slide
				// or bounce.
				if (hit.Any(o => !Overlap(box, o)))
					r.velocity = Vector3.zero;
				else
					t.position = to;
				hit.ForEach(o => now.Add(Tuple.Create<Collider, Collider>(box, o)));
			}
			foreach (Tuple<Collider, Collider> p in now.Where(p => !contacts.Contains(p)).ToArray())
			{
				p.Item1.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = p.Item2 });
				p.Item2.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = p.Item1 });
			}
			contacts = now;
		}
	}

	/// <summary>
	/// Orthographic: the screen spans twice orthographicSize in height around the camera's
	/// position, at the screen's aspect in width.
	/// </summary>
	public class Camera : Behaviour
	{
		/// <summary>
		/// Every camera here is treated as orthographic, unlike Unity, where a camera can also be
		/// perspective.
		/// </summary>
		public float orthographicSize = 5;

		float halfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		Vector3 Across(Vector3 p)
		{
			return transform.right * ((p.x / Screen.width * 2 - 1) * halfWidth) + transform.up * ((p.y / Screen.height * 2 - 1) * orthographicSize);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) { return transform.position + Across(position) + transform.forward * position.z; }

		public Ray ScreenPointToRay(Vector3 position) { return new Ray(transform.position + Across(position), transform.forward); }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			return new Vector3((Vector3.Dot(d, transform.right) / halfWidth + 1) / 2 * Screen.width,
				(Vector3.Dot(d, transform.up) / orthographicSize + 1) / 2 * Screen.height, Vector3.Dot(d, transform.forward));
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float volume = 1, pitch = 1;
		public bool mute, isPlaying;

		public void Play() { isPlaying = true; }

		public void Stop() { isPlaying = false; }

		/// <summary>
		/// The clip is ignored and isPlaying stays unchanged in this stub, unlike Unity, which
		/// plays the clip once.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color;
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class Light : Behaviour { }

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public enum ScaleMode { StretchToFill }

	public static class GUI
	{
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			Engine.drawn.Add("texture " + (image ? image.name : "none") + " at " + position);
		}
	}

	public static class Gizmos
	{
		public static void DrawLine(Vector3 from, Vector3 to) { Engine.drawn.Add("line " + from + " to " + to); }
	}

	public class Animation : Behaviour
	{
		public string playing;

		/// <summary>
		/// Any name is accepted and true is returned, unlike Unity, which returns false when the
		/// named animation is missing.
		/// </summary>
		public bool Play(string animation) { playing = animation; return true; }

		public void Stop() { playing = null; }
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	/// <summary>
	/// There is no Java VM here: each call is printed and returns nothing, or a new object.
	/// </summary>
	public class AndroidJavaObject
	{
		readonly string className;

		public AndroidJavaObject(string className) { this.className = className; }

		/// <summary>
		/// No Java method runs here; the call is only printed, unlike Unity on Android, which
		/// invokes the method through the Java bridge.
		/// </summary>
		public void Call(string methodName, params object[] args) { Console.WriteLine("Java call " + className + "." + methodName + "()"); }

		public T CallStatic<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className) : default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public UnityEvent onClick = new UnityEvent();
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { listeners.Add(call); }

		public void Invoke() { listeners.ForEach(l => l()); }
	}
}
