// Stands in for the Unity engine (not rebuilt): components that hold their values; there is no renderer or sound device.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public class Collider2D : Behaviour
	{
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	public class Renderer : Component
	{
		public string sortingLayerName;
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public bool flipX;
	}

	public class ParticleSystem : Component
	{
	}

	public class Sprite : Object
	{
	}

	public class GUITexture : Behaviour
	{
		public Color color;
		public Rect pixelInset;
	}

	public class Animator : Behaviour
	{
		public Dictionary<string, float> values = new Dictionary<string, float>();
		public void SetFloat(string name, float value) => values[name] = value;
		public void SetTrigger(string name) => values[name] = 1;
	}

	// Plays until it is stopped
	public class AudioSource : Behaviour
	{
		public float volume = 1, pitch = 1;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Text : Behaviour
	{
		public string text;
	}

	// Calls the handler that the scene wires to it
	public class Button : Behaviour
	{
		public Action onClick;
	}
}
