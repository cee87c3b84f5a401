// Stand-ins for UnityEngine's built-in components: Transform, Camera, Animation, AudioSource, Collider, Renderer,
// and the assets they hold (clips, materials, textures). They keep the state that Unity would; nothing is drawn or
// heard, but a one-shot sound prints one line.
using System;
using System.Collections.Generic;
using Host;

namespace UnityEngine
{
	public enum Space { World, Self }

	public enum WrapMode { Once = 1, Loop = 2 }

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>Keeps the world position and rotation, as Unity does.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Transform FindChild(string name)
		{
			return children.Find(c => c.name == name);
		}

		public void LookAt(Transform target)
		{
			LookAt(target.position);
		}

		public void LookAt(Vector3 worldPosition)
		{
			if (Vector3.Distance(worldPosition, position) > 0)
				rotation = Quaternion.LookRotation(worldPosition - position);
		}

		public void Translate(Vector3 translation)
		{
			position += rotation * translation;
		}

		public void Translate(float x, float y, float z, Space relativeTo)
		{
			position += relativeTo == Space.World ? new Vector3(x, y, z) : rotation * new Vector3(x, y, z);
		}

		public void Rotate(Vector3 axis, float angle)
		{
			localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get { return Array.Find(FindObjectsOfType<Camera>(), c => c.enabled && c.tag == "MainCamera"); }
		}

		/// <summary>Perspective projection to pixels, origin bottom left; z is the depth in front of the camera.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float focal = Screen.height / 2f / Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			return new Vector3(Screen.width / 2f + p.x * focal / p.z, Screen.height / 2f + p.y * focal / p.z, p.z);
		}
	}

	public class AnimationClip : Object
	{
		public float length;
		public WrapMode wrapMode = WrapMode.Once;
	}

	/// <summary>Plays one clip at a time on scaled time; a clip that does not loop ends after its length.</summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		string current;
		float startedAt;

		public void AddClip(AnimationClip clip, string newName)
		{
			clips[newName] = clip;
		}

		public bool Play(string animation)
		{
			if (!clips.ContainsKey(animation))
			{
				Engine.Error("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			current = animation;
			startedAt = Time.time;
			return true;
		}

		public void Stop()
		{
			current = null;
		}

		public void Stop(string name)
		{
			if (current == name)
				current = null;
		}

		public bool IsPlaying(string name)
		{
			return current == name && isPlaying;
		}

		public bool isPlaying
		{
			get { return current != null && (clips[current].wrapMode == WrapMode.Loop || Time.time - startedAt < clips[current].length); }
		}

		/// <summary>The name of the clip that plays now, or null.</summary>
		public string playing { get { return isPlaying ? current : null; } }
	}

	public class AudioClip : Object
	{
		public float length;
	}

	/// <summary>Music is a state (playing or paused, and silent while disabled); a one-shot prints one line.</summary>
	public class AudioSource : Behaviour
	{
		bool playing;

		public bool isPlaying { get { return playing && enabled; } }

		public void Play() { playing = true; }
		public void Pause() { playing = false; }

		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("sound: " + clip.name);
		}
	}

	/// <summary>A box around the object's position; a CapsuleCollider is the same box.</summary>
	public class Collider : Behaviour
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		public Bounds bounds { get { return new Bounds(transform.position + center, size); } }

		public Vector3 ClosestPointOnBounds(Vector3 position)
		{
			return bounds.ClosestPoint(position);
		}
	}

	public class CapsuleCollider : Collider
	{
	}

	public class Collision
	{
		public readonly GameObject gameObject;

		internal Collision(GameObject other) { gameObject = other; }
	}

	public struct RaycastHit
	{
		public float distance;
		public Transform transform;
	}

	public static class Physics
	{
		/// <summary>The nearest enabled collider on the mask's layers that the ray enters within distance.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			bool hit = false;
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				float t;
				if (c.enabled && (layerMask & 1 << c.gameObject.layer) != 0 && c.bounds.IntersectRay(origin, direction.normalized, out t)
					&& t <= distance && (!hit || t < hitInfo.distance))
				{
					hit = true;
					hitInfo.distance = t;
					hitInfo.transform = c.transform;
				}
			}
			return hit;
		}
	}

	public class Texture : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}
}
