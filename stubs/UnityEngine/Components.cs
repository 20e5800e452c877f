// Stand-in for the Unity engine's components and assets (UnityEngine): they keep what the scripts
// set and read back; nothing is drawn, played or simulated beyond that.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum HideFlags { DontSave }

	public enum TextureFormat { RGB24 }

	public enum ForceMode { VelocityChange }

	public class Animation : Component
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		/// <summary>The clip last played; clips take no time.</summary>
		public string lastPlayed { get; private set; }

		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out var state))
					states[name] = state = new AnimationState();
				return state;
			}
		}

		public bool Play(string animation)
		{
			lastPlayed = animation;
			return true;
		}

		public bool IsPlaying(string name)
		{
			return false;
		}
	}

	public class AnimationState
	{
		public float speed = 1, time, length;
	}

	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class Shader : Object
	{
		internal static readonly Dictionary<string, int> ids = new Dictionary<string, int>();

		// Nothing is drawn, so every named shader is there.
		public static Shader Find(string name)
		{
			return string.IsNullOrEmpty(name) ? null : new Shader { name = name };
		}

		public static int PropertyToID(string name)
		{
			if (!ids.TryGetValue(name, out var id))
				ids[name] = id = ids.Count + 1;
			return id;
		}
	}

	public class Material : Object
	{
		internal readonly Dictionary<int, float> floats = new Dictionary<int, float>();
		public Texture mainTexture;

		public Material(Shader shader)
		{
		}

		public void SetFloat(int nameID, float value)
		{
			floats[nameID] = value;
		}

		public float GetFloat(int nameID)
		{
			floats.TryGetValue(nameID, out var value);
			return value;
		}
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
		{
			this.width = width;
			this.height = height;
		}

		public void Apply()
		{
		}

		/// <summary>Takes the size from the PNG's header; the pixels are not kept.</summary>
		public bool LoadImage(byte[] data)
		{
			width = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(16));
			height = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(20));
			return true;
		}
	}

	public class RenderTexture : Texture
	{
	}

	public class Sprite : Object
	{
		public Rect rect;
	}

	public class Renderer : Component
	{
		Material m_Material;

		/// <summary>The renderer's own material.</summary>
		public Material material
		{
			get { return m_Material ?? (m_Material = new Material(Shader.Find("Standard"))); }
		}
	}

	public class Rigidbody : Component
	{
		public float maxAngularVelocity = 7;
		public Vector3 angularVelocity;

		/// <summary>VelocityChange: adds the torque to the spin, its length kept within maxAngularVelocity.</summary>
		public void AddRelativeTorque(Vector3 torque, ForceMode mode)
		{
			var v = angularVelocity + torque;
			angularVelocity = v.magnitude > maxAngularVelocity ? v * (maxAngularVelocity / v.magnitude) : v;
		}
	}

	public class ConstantForce2D : Component
	{
		public Vector2 force, relativeForce;
	}

	public class BoxCollider2D : Component
	{
		public Vector2 size;
	}
}
