// A stand-in for the Unity engine: assets (textures, sprites, materials, clips), Animation, AudioSource, Camera and renderers.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width = 64, height = 64;
	}
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}
	public class Sprite : Object
	{
		public Texture2D texture;
	}
	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
		/// <summary>
		/// Both properties share one reference here, whereas in Unity, reading material gives this
		/// renderer its own copy, so changing it leaves other renderers alone.
		/// </summary>
		public Material sharedMaterial { get { return material; } set { material = value; } }
	}
	public class MeshRenderer : Renderer { }
	public class TrailRenderer : Renderer { }

	public class ParticleSystem : Component
	{
		bool playing;
		/// <summary>
		/// This stays true until Stop is called, whereas in Unity a non-looping system stops
		/// playing by itself once it finishes.
		/// </summary>
		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	public class AnimationClip : Object
	{
		public float length;
		public WrapMode wrapMode;
	}

	// Named clips; a clip plays for its length in scaled time (a looping clip until stopped).
	public class Animation : Behaviour
	{
		List<KeyValuePair<string, AnimationClip>> clips = new List<KeyValuePair<string, AnimationClip>>();
		string playing;
		double endTime;

		public void AddClip(AnimationClip clip, string newName)
		{
			clips.RemoveAll(c => c.Key == newName);
			clips.Add(new KeyValuePair<string, AnimationClip>(newName, clip));
		}
		public AnimationClip GetClip(string name) { return clips.Find(c => c.Key == name).Value; }

		public bool Play(string animation)
		{
			AnimationClip clip = GetClip(animation);
			if (clip == null) { Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!"); return false; }
			playing = animation;
			endTime = clip.wrapMode == WrapMode.Loop ? double.MaxValue : Engine.time + clip.length;
			return true;
		}
		/// <summary>
		/// The clip switches at once here, with none of the fade from the current clip that Unity
		/// performs.
		/// </summary>
		public void CrossFade(string animation) { Play(animation); }
		public void Stop() { playing = null; }
		public bool IsPlaying(string name) { return playing == name && Engine.time < endTime; }
		public bool isPlaying { get { return playing != null && Engine.time < endTime; } }
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioListener : Behaviour
	{
		public static bool pause;
		public static float volume = 1f;
	}

	// Sounds take their clip's length in scaled time, stretched by pitch.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1f, volume = 1f;
		public bool loop;
		double endTime = -1;

		public bool isPlaying { get { return Engine.time < endTime; } }
		public void Play()
		{
			if (clip == null) return;
			endTime = loop ? double.MaxValue : Engine.time + Length(clip);
		}
		public void Stop() { endTime = -1; }
		public void PlayOneShot(AudioClip c) { PlayOneShot(c, 1f); }
		public void PlayOneShot(AudioClip c, float volumeScale)
		{
			if (c == null) return;
			double end = Engine.time + Length(c);
			if (end > endTime) endTime = end;
		}
		float Length(AudioClip c) { return pitch != 0f ? c.length / System.Math.Abs(pitch) : c.length; }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { PlayClipAtPoint(clip, position, 1f); }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
			if (clip == null) return;
			GameObject go = new GameObject("One shot audio");
			go.transform.position = position;
			AudioSource s = go.AddComponent<AudioSource>();
			s.clip = clip;
			s.volume = volume;
			s.Play();
			Object.Destroy(go, clip.length);
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}
	}
}
