// Stand-in for the Unity engine's components and math (UnityEngine): Transform, Vector3, Quaternion,
// Random, Physics.Raycast against sphere colliders, AudioSource, Camera, Animation, CharacterController.
// No renderer and no real physics: a sound that plays is printed, a camera is only enabled or not.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component
	{
		Transform mParent;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Quaternion rotation = Quaternion.LookRotation (Vector3.forward);

		public Transform parent {
			get => mParent;
			set {
				mParent?.children.Remove (this);
				mParent = value;
				mParent?.children.Add (this);
			}
		}

		// A child follows its parent: its local position is relative to the parent's position.
		public Vector3 position {
			get => mParent == null ? localPosition : mParent.position + localPosition;
			set => localPosition = mParent == null ? value : value - mParent.position;
		}

		public Transform GetChild (int index) => children [index];
		public void LookAt (Transform target) => rotation = Quaternion.LookRotation (target.position - position);
		public Vector3 TransformDirection (Vector3 direction) => rotation * direction;
		public void Translate (float x, float y, float z) => position = position + rotation * new Vector3 (x, y, z);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 forward => new Vector3 (0, 0, 1);
		public static Vector3 up => new Vector3 (0, 1, 0);
		public float magnitude => (float)Math.Sqrt (Dot (this, this));
		public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : new Vector3 ();

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static float Dot (Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross (Vector3 a, Vector3 b) => new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
		public override string ToString () => FormattableString.Invariant ($"({x:F2}, {y:F2}, {z:F2})");
	}

	/// <summary>
	/// A rotation without roll, kept as the direction it faces (all that LookRotation makes).
	/// </summary>
	public struct Quaternion
	{
		Vector3 facing;

		public static Quaternion LookRotation (Vector3 forward) => new Quaternion { facing = forward.normalized };

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t)
		{
			t = Math.Clamp (t, 0, 1);
			double angle = Math.Acos (Math.Clamp (Vector3.Dot (a.facing, b.facing), -1, 1));
			if (Math.Sin (angle) < 1e-4)
				return b;
			float wa = (float)(Math.Sin ((1 - t) * angle) / Math.Sin (angle)), wb = (float)(Math.Sin (t * angle) / Math.Sin (angle));
			return LookRotation (a.facing * wa + b.facing * wb);
		}

		// Turns a direction from this rotation's own space into world space.
		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			var right = Vector3.Cross (Vector3.up, q.facing).normalized;
			if (right.magnitude < 0.5f)
				right = new Vector3 (1, 0, 0);
			return right * v.x + Vector3.Cross (q.facing, right) * v.y + q.facing * v.z;
		}
	}

	public struct Color
	{
		public float r, g, b;
		public static Color blue => new Color { b = 1 };
	}

	public static class Random
	{
		static System.Random random = new System.Random ();
		public static int Range (int min, int max) => random.Next (min, max);
		public static float Range (float min, float max) => min + (float)random.NextDouble () * (max - min);
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public static class Physics
	{
		/// <summary>
		/// The nearest enabled collider that the ray meets within the distance; one the ray starts in is
		/// not met.
		/// </summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit ();
			direction = direction.normalized;
			foreach (var c in Engine.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<Collider> ()).Where (c => c.enabled)) {
				var to = c.transform.position - origin;
				float along = Vector3.Dot (to, direction), r2 = c.radius * c.radius, miss2 = Vector3.Dot (to, to) - along * along;
				if (Vector3.Dot (to, to) <= r2 || miss2 > r2)
					continue;
				float distance = along - (float)Math.Sqrt (r2 - miss2);
				if (distance >= 0 && distance <= maxDistance) {
					maxDistance = distance;
					hitInfo = new RaycastHit { collider = c, point = origin + direction * distance };
				}
			}
			return hitInfo.collider != null;
		}
	}

	/// <summary>
	/// A sphere of the given radius around its object.
	/// </summary>
	public class Collider : Behaviour
	{
		public float radius = 0.5f;
	}

	public class CharacterController : Collider
	{
		public void Move (Vector3 motion) => transform.position = transform.position + motion;
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class AudioSource : Behaviour
	{
		public void Play ()
		{
			if (enabled && !AudioListener.pause)
				Debug.Log ("sound " + name);
		}
	}

	public class Camera : Behaviour { }

	public class AnimationClip
	{
		public float length;
	}

	public class AnimationState
	{
		public string name;
		public bool enabled;
		public float weight;
		internal AnimationClip clip;
	}

	/// <summary>
	/// Holds the clips that the host adds; the playing clip's state is enabled with weight 1.
	/// </summary>
	public class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> states = new List<AnimationState> ();

		public void AddClip (AnimationClip clip, string newName) => states.Add (new AnimationState { name = newName, clip = clip });
		public AnimationClip GetClip (string name) => states.Find (s => s.name == name)?.clip;
		public IEnumerator GetEnumerator () => states.GetEnumerator ();
		public void Play (string animation) => CrossFade (animation);

		public void CrossFade (string animation)
		{
			var state = states.Find (s => s.name == animation);
			if (state == null) {
				Debug.Log ("The animation state " + animation + " could not be played because it couldn't be found!");
				return;
			}
			Stop ();
			state.enabled = true;
			state.weight = 1;
		}

		public void Stop ()
		{
			foreach (var s in states) {
				s.enabled = false;
				s.weight = 0;
			}
		}
	}
}
