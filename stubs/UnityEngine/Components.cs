// Stand-in for Unity's built-in components and assets: GUI, audio, physics, animation, camera, textures and clips.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture2D : Object
	{
		public int width, height;

		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class GUIText : Behaviour
	{
		public string text;
		public int fontSize;
		public Vector2 pixelOffset;
		public Color color;
	}

	public class GUITexture : Behaviour
	{
		public Texture2D texture;
		public Rect pixelInset;
		public RectOffset border;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Camera : Behaviour
	{
		/// <summary>The first active camera.</summary>
		public static Camera main => Engine.MainCamera();
	}

	/// <summary>Plays for the clip's length, or until Stop when looping; each start is written to the log.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		bool playing;
		float started;

		public bool isPlaying => playing && clip != null && (loop || Time.time < started + clip.length);

		public void Play()
		{
			if (clip == null) return;
			playing = true;
			started = Time.time;
			Engine.log.Add("sound " + clip.name + " " + volume.ToString("0.##"));
		}

		public void Stop() => playing = false;
	}

	public enum ForceMode
	{
		Impulse
	}

	/// <summary>Moves by its velocity under gravity and comes to rest on the ground plane y = 0.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		Vector3 angularVelocity;
		public float mass = 1;

		public void AddForce(Vector3 force, ForceMode mode) => velocity += force / mass;

		public void AddTorque(Vector3 torque) => angularVelocity += torque * Time.deltaTime / mass;

		internal void Step(float dt)
		{
			velocity += new Vector3(0, -9.81f, 0) * dt;
			Vector3 p = transform.position + velocity * dt;
			if (angularVelocity.magnitude > 0)
				transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * dt * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
			if (p.y <= 0)
			{
				p.y = 0;
				velocity = angularVelocity = Vector3.zero;
			}
			transform.position = p;
		}
	}

	/// <summary>The ground is the plane y = 0.</summary>
	public class CharacterController : Component
	{
		public bool isGrounded;

		public void Move(Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			isGrounded = p.y <= 0;
			if (isGrounded) p.y = 0;
			transform.position = p;
		}
	}

	public enum WrapMode
	{
		Once
	}

	public enum PlayMode
	{
		StopAll
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class AnimationState
	{
		public float length;
	}

	/// <summary>Legacy animation: a clip plays for its length.</summary>
	public class Animation : Behaviour
	{
		public WrapMode wrapMode;
		readonly Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();
		string playing;
		float started;

		public void AddClip(AnimationClip clip, string newName) => clips[newName] = new AnimationState { length = clip.length };

		public AnimationState this[string name] => clips[name];

		public bool isPlaying => playing != null && Time.time < started + clips[playing].length;

		public bool Play(string name, PlayMode mode)
		{
			// As in Unity, an inactive object's animation does not start.
			if (!gameObject.activeInHierarchy) return false;
			playing = name;
			started = Time.time;
			return true;
		}

		public void Stop() => playing = null;
	}

	/// <summary>Calls its events' methods on the object's scripts as its time passes; speed 0 halts it.</summary>
	public class Animator : Behaviour
	{
		public float speed = 1;
		public readonly List<(float time, string method)> events = new List<(float, string)>();
		float time;

		internal void Advance(float dt)
		{
			float from = time;
			time += dt * speed;
			foreach ((float at, string method) in events)
			{
				if (at <= from || at > time) continue;
				Engine.SendAll(gameObject, method);
				if (speed == 0)
				{
					time = at;
					break;
				}
			}
		}
	}
}
