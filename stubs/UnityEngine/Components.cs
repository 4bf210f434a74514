// Stand-in for the Unity 4 engine: the components the scripts touch, keeping their state where a host or test can read it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum AnimatorUpdateMode { Normal, UnscaledTime }

	/// <summary>Keeps its bools and the triggers set so far; GetBool reads both.</summary>
	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		HashSet<string> triggers = new HashSet<string>();
		public AnimatorUpdateMode updateMode;
		public void SetTrigger(string name) { triggers.Add(name); }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) ? v : triggers.Contains(name); }
	}

	public class Animation : Behaviour
	{
		string playing;
		/// <summary>
		/// This stub returns true even for an unknown name, whereas Unity's Animation.Play returns
		/// false when no such clip exists.
		/// </summary>
		public bool Play(string name) { playing = name; return true; }
		public bool IsPlaying(string name) { return playing == name; }
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		/// <summary>
		/// In this stub a source plays until Stop is called, whereas in Unity isPlaying turns false
		/// once the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SkinnedMeshRenderer : Renderer
	{
		public Material[] materials;
	}

	public class Material : Object
	{
		public Color color;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class Collider : Component { }

	/// <summary>The only collider shape: a sphere of this radius around the transform's position.</summary>
	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public class CharacterJoint : Component { }

	public enum ForceMode { Impulse }

	public class Rigidbody : Component
	{
		public bool freezeRotation;
		public float mass = 1;
		public Vector3 velocity;
		public void AddForce(Vector3 force, ForceMode mode) { velocity = velocity + force * (1 / mass); }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
		public Rigidbody rigidbody;
		public Transform transform { get { return rigidbody != null ? rigidbody.transform : collider.transform; } }
	}

	public static class Physics
	{
		/// <summary>Every active collider the ray meets ahead of its origin.</summary>
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction)
		{
			Vector3 d = direction * (1 / Vector3.Distance(direction, new Vector3()));
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (SphereCollider c in Engine.Live().SelectMany(g => g.components).OfType<SphereCollider>()) {
				Vector3 toCentre = c.transform.position - origin;
				float along = Vector3.Dot(toCentre, d);
				float miss = Vector3.Dot(toCentre, toCentre) - along * along;
				float t = along - (float)System.Math.Sqrt(c.radius * c.radius - miss);
				if (miss > c.radius * c.radius || t < 0)
					continue;
				Transform body = c.transform;
				while (body != null && body.GetComponent<Rigidbody>() == null)
					body = body.parent;
				hits.Add(new RaycastHit { point = origin + d * t, collider = c, rigidbody = body == null ? null : body.GetComponent<Rigidbody>() });
			}
			// This stub sorts hits nearest first, whereas Unity's RaycastAll returns hits in no
			// guaranteed order.
			return hits.OrderBy(h => Vector3.Distance(origin, h.point)).ToArray();
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
		{
			hit = RaycastAll(origin, direction).FirstOrDefault();
			return hit.collider != null;
		}
	}
}
